/*
 * When the first "Level" object enters its trigger, plays Musics[7], sets that rope's materials to
 * rope_-1 and retags every piece under the rope's parent "NO". Level checks elsewhere then stop
 * matching the rope until animatioControl3 restores it. hitCount limits this to once per instance.
 */
using UnityEngine;
public class barbecue : define {
    private int hitCount;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level" && hitCount == 0)
        {
            hitCount++;
            _gameManager.Music.PlayOneShot(_gameManager.Musics[7]);
            collision.gameObject.transform.parent.GetComponent<UseLineRenderer>().ropeMaterial = (Material)Resources.Load("picture/getthecheesetosickbay/rope_-1");
            collision.gameObject.transform.parent.GetComponent<LineRenderer>().material = (Material)Resources.Load("picture/getthecheesetosickbay/rope_-1");
            for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
            {
                collision.gameObject.transform.parent.GetChild(i).gameObject.tag = "NO";
            }
        }
    }
}
