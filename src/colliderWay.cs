/*
 * On its first Level-tagged collision, disables this object's PolygonCollider2D and adds a
 * Rigidbody2D to the parent so physics moves it; boolint keeps this from repeating.
 */
using UnityEngine;

public class colliderWay : MonoBehaviour {
    int boolint;
    // Use this for initialization
    void Start () {
        boolint = 1;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level" && boolint == 1)
        {
            GetComponent<PolygonCollider2D>().enabled = false;
            transform.parent.gameObject.AddComponent<Rigidbody2D>();
            boolint++;
        }
    }
}
