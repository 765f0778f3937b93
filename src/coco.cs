/*
 * When the Level-tagged object named "chain 6" leaves this trigger, frees all constraints on the
 * parent's body and hides every child of the parent except the first.
 */
using UnityEngine;

public class coco : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level"&& collision.gameObject.name == "chain 6")
        {
            transform.parent.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            for (int i = 1; i < transform.parent.childCount; i++)
            {
                transform.parent.GetChild(i).gameObject.SetActive(false);
            }
        }

    }
}
