/*
 * When this object collides with anything tagged player1, destroys its grandparent, which removes
 * this object and everything under it.
 */
using UnityEngine;

public class colliderWay4 : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "player1")
        {
            Destroy(transform.parent.parent.gameObject);
        }

    }
}
