/*
 * Catches bubbles tagged "X". It switches off their circle collider so they trigger only once,
 * gives them the sprite read from the game manager in Start, and destroys them 0.05 s later
 * through Bubble.way.
 */
using UnityEngine;
public class BubbleWay : define {
    Sprite sp;

	// Use this for initialization
	void Start () {
        sp = _gameManager._sp;
    }
	// Update is called once per frame
	void Update () {
	}
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "X")
        {
            collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            collision.gameObject.GetComponent<Bubble>().way1(sp);
            way(collision.gameObject);
        }
    }
    void way(GameObject bubble)
    {
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            bubble.GetComponent<Bubble>().way();
        }, 0.05f));
    }
}
