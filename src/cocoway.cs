/*
 * Destroys any object named "1" that enters this trigger, whatever its tag.
 */
using UnityEngine;

public class cocoway : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name == "1")
        {
            Destroy(collision.gameObject);
        }

    }
}
