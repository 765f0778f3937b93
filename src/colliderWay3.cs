/*
 * The first time a Level-tagged object enters, freezes every body under its parent, shows the
 * nested first child of child 5, and two seconds later posts the kManagements.Level screen-change
 * notification with type1 true.
 */
using System.Collections;
using UnityEngine;

public class colliderWay3 : define {
    int boolint;
    // Use this for initialization
    void Start()
    {
        boolint = 1;
    }

	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level" && boolint == 1)
        {
            // The guard is spent before anything that could throw, so a failure below cannot cause
            // a second run on the next entry.
            boolint++;
            for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
            {
                collision.gameObject.transform.parent.GetChild(i).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
            }
            collision.gameObject.transform.parent.GetChild(5).GetChild(0).GetChild(0).gameObject.SetActive(true);
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
            {
                Hashtable ht = new Hashtable();
                ht.Add("type", (int)kManagements.Level);
                ht.Add("type1", true);
                PostNotification(kNotificationKeys.TheInterfaceConversion, ht);
            }, 2));
        }

    }
}
