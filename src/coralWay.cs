/*
 * Frees this body's constraints whenever a Level-tagged object hits it. For the names "Image (10)"
 * and "8", it also frees two named siblings, so one hit can release a small group of pieces.
 */
using UnityEngine;

public class coralWay : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            gameObject.GetComponent< Rigidbody2D > ().constraints = RigidbodyConstraints2D.None;

            // Transform.Find on the parent searches only its direct children by name; if a sibling
            // is absent it returns null and the next access throws.
            if (gameObject.name == "Image (10)")
            {
                gameObject.transform.parent.Find("Image (9)").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                
                gameObject.transform.parent.Find("Image (8)").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            }
            if (gameObject.name == "8")
            {
                gameObject.transform.parent.Find("7").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                gameObject.transform.parent.Find("6").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            }
        }

    }
}
