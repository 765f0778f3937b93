/*
 * Reacts when a Level-tagged object enters this trigger while boolint is 1. It freezes every body
 * under that object's parent, shows a nested child of child 5, and two seconds later posts the
 * kManagements.Level screen-change notification with type1 true. way and way1 grow or shrink the
 * same nested child under obj in 0.5 steps, each step rescheduling the next.
 */
using System.Collections;
using UnityEngine;

public class ChristmasWay : define {
    GameObject obj;
    int boolint;
    // Use this for initialization
    void Start () {
        boolint = 1;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level"&& boolint == 1)
        {
            boolint++;
            obj = collision.gameObject.transform.parent.gameObject;
            for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
            {
                // Every child of the hit object's parent needs a Rigidbody2D; freezing X, Y and
                // rotation holds the whole group in place.
                collision.gameObject.transform.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
            }
            // Child 5 of the parent, its first child and that child's first child must exist, or
            // this throws before the notification is scheduled.
            collision.gameObject.transform.parent.GetChild(5).GetChild(0).GetChild(0).gameObject.SetActive(true);
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
            {
                Hashtable ht = new Hashtable();
                ht.Add("type", (int)kManagements.Level);
                ht.Add("type1", true);
                PostNotification(kNotificationKeys.TheInterfaceConversion, ht);
            }, 2f));
        }
    }
    void way()
    {
        // Each step adds 0.5 to x and y and is rescheduled 0.001 s later until x reaches 28;
        // starting from 0 that takes 56 steps.
        if(obj.transform.GetChild(5).GetChild(0).GetChild(0).localScale.x < 28)
        {
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
            {
                obj.transform.GetChild(5).GetChild(0).GetChild(0).localScale += new Vector3(0.5f, 0.5f,0);

                way();
            }, 0.001f));
            
        }
    }
    void way1()
    {
        // Mirrors way: shrinks in 0.5 steps while x is above 0.05, so 28 ends at exactly 0 after
        // 56 steps, while a start of 0.3 ends at -0.2.
        if (obj.transform.GetChild(5).GetChild(0).GetChild(0).localScale.x > 0.05f)
        {
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
            {
                obj.transform.GetChild(5).GetChild(0).GetChild(0).localScale -= new Vector3(0.5f, 0.5f, 0);
                way1();
                

            }, 0.001f));
        }
    }
}
