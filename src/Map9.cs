/*
 * Three seconds after a Level-tagged object enters, the child named "map" is shown and the box
 * collider is disabled. The collider stays on during the wait, so each entry within those seconds
 * schedules the same steps.
 */
using UnityEngine;

public class Map9 : MonoBehaviour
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
        if (collision.gameObject.tag == "Level")
        {
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                transform.Find("map").gameObject.SetActive(true);
                GetComponent<BoxCollider2D>().enabled = false;
            }, 3f));
        }
    }
}
