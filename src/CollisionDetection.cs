/*
 * On its first Level-tagged collision, plays Musics[5] and, after a random delay, disables the
 * SpringJoint2D on the first child of its grandparent, releasing that joint. The field hitCount
 * starts at 0 and is raised, so each instance reacts once.
 */
using UnityEngine;

public class CollisionDetection : define {
    int hitCount;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnCollisionEnter2D(Collision2D collision)
    {
        
        if (collision.gameObject.tag == "Level" && hitCount == 0)
        {
            hitCount++;
            _gameManager.Music.PlayOneShot(_gameManager.Musics[5]);
            
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
            {
                // Random.Range(1f, 20f) / 10 gives a delay between 0.1 and 2 seconds.
                transform.parent.parent.GetChild(0).GetComponent< SpringJoint2D >().enabled = false;
            }, Random.Range(1f, 20f)/10f));
        }
    }
}
