/*
 * Acts once per instance while the Level-tagged "chain 6" object stays inside this trigger. It
 * freezes every body under that object's parent, shows that object's nested first child, and stops
 * the parent's Animator. Two seconds later it increments GameManager.Map26 and posts the
 * kManagements.Level screen-change notification with type1 true.
 */
using System.Collections;
using UnityEngine;

public class colliderWay1 : define {
    int boolint;
    // Use this for initialization
    void Start () {
        boolint = 1;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerStay2D(Collider2D collision)
    {
        // OnTriggerStay2D fires on every physics step while the overlap lasts, so boolint, raised
        // at the end, limits this to one run.
        if (collision.gameObject.tag == "Level" && boolint == 1 && collision.gameObject.name == "chain 6")
        {
            for(int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
            {
                collision.gameObject.transform.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
            }
            collision.gameObject.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
            {
                GameManager.Map26++;
                Hashtable ht = new Hashtable();
                ht.Add("type", (int)kManagements.Level);
                ht.Add("type1", true);
                PostNotification(kNotificationKeys.TheInterfaceConversion, ht);
            },2));

            transform.parent.GetComponent< Animator > ().speed = 0;
            boolint++;
        }
    }
}
