/*
 * When an object tagged "X" enters this trigger, its PolygonCollider2D is disabled. From then on
 * it no longer collides through that collider.
 */
using UnityEngine;

public class NewBehaviourScript1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "X")
        {
            collision.gameObject.GetComponent<PolygonCollider2D>().enabled = false;

        }
    }
}
