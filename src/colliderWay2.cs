/*
 * Sets the static shiftWay1.bo to true each time a Level-tagged object enters this trigger;
 * nothing here guards against repeats.
 */
using UnityEngine;

public class colliderWay2 : define {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            shiftWay1.bo = true;
        }

    }
}
