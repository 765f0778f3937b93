/*
 * When the first "Level" piece enters the beam, waits 0.2 and then freezes the positions of all the
 * piece's siblings. It also shows a nested marker under sibling 5 and asks the laserWay on its own
 * grandparent to post the end notification.
 */
using UnityEngine;

public class laser : define
{
    int boolint;
    // Start is called before the first frame update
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
        if (collision.gameObject.tag == "Level" && boolint == 1)
        {
            boolint++;

            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
            {
                for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
                {
                    // Only position is frozen, so rotation stays free.
                    collision.gameObject.transform.parent.GetChild(i).transform.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY;
                }
                collision.gameObject.transform.parent.GetChild(5).GetChild(0).GetChild(0).gameObject.SetActive(true);
                gameObject.transform.parent.parent.GetComponent<laserWay>().way1();
            }, 0.2f));
        }
    }
}
