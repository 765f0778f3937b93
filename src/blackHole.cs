using UnityEngine;

public class blackHole : MonoBehaviour {
    public float moveSpeed;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
  
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            Vector3 pos = transform.position - collision.gameObject.transform.position;
            collision.gameObject.GetComponent<Rigidbody2D>().AddForce(pos.normalized * moveSpeed);
        }
    }
}
