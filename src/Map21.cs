/*
 * When a Level-tagged object enters, the circle collider is switched off at once, so the trigger
 * fires only once. Four seconds later the child named "map" is shown.
 */
using UnityEngine;

public class Map21 : define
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

            GetComponent<CircleCollider2D>().enabled = false;
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {

                transform.Find("map").gameObject.SetActive(true);
            }, 4f));
        }
    }
}
