/*
 * Pauses or resumes this object's Animator by setting its speed to 0 or 1, and way2 posts the
 * TheInterfaceConversion notification with type kManagements.Level to ask for a screen change.
 */
using System.Collections;
using UnityEngine;

public class Christmas : define {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void way()
    {
        GetComponent<Animator>().speed = 0;
    }
    public void way1()
    {
        GetComponent<Animator>().speed = 1;
    }
    public void way2()
    {
        Hashtable ht = new Hashtable();
        ht.Add("type", (int)kManagements.Level);
        PostNotification(kNotificationKeys.TheInterfaceConversion, ht);
    }
    
}
