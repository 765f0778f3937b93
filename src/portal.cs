/*
 * When the Level-tagged "chain 6" enters, its parent is hidden, the parent transmission activates
 * a random exit from 0 to data - 1, and box is disabled.
 */
using UnityEngine;

public class portal : MonoBehaviour
{
    public BoxCollider2D box;
    public int data;
    /// <summary>
    /// Set to 1 in Start and raised to 2 by the first teleport, so the teleport happens only once.
    /// </summary>
    private int boolint;
    void Start()
    {

        boolint = 1;
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level" && collision.gameObject.name == "chain 6" && boolint == 1)
        {
            collision.gameObject.transform.parent.gameObject.SetActive(false);
            transform.parent.GetComponent<transmission>().PoseWay(Random.Range(0, data));
            box.enabled = false;
            boolint++;
        }
    }
}
