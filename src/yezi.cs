/*
 * Start plays the parent Animator's "State" state. The first Level-tagged collision plays a sound
 * and sets the Animator's bool1 parameter. After that hitCount stays at 1, so further hits are
 * ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class yezi : define
{
    private int hitCount = 0;
    // Start is called before the first frame update
    void Start()
    {
        transform.parent.GetComponent<Animator>().Play("State");
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level" && hitCount == 0)
        {
            hitCount++;
            _gameManager.Music.PlayOneShot(_gameManager.Musics[5]);
            transform.parent.GetComponent<Animator>().SetBool("bool1", true);
        }
    }
}
