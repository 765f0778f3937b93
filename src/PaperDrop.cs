/*
 * On the first Level-tagged entry, a sound plays and, 0.3 seconds later, this object's spring
 * joint is turned off.
 */
using UnityEngine;

public class PaperDrop : define
{


    /// <summary>
    /// Zero means armed. The first entry raises it to 1, so the trigger acts once.
    /// </summary>
    private int hitCount = 0;
    void Start()
    {
    }

    void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level" && hitCount == 0)
        {
            hitCount++;
            _gameManager.Music.PlayOneShot(_gameManager.Musics[5]);
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                GetComponent<SpringJoint2D>().enabled = false;
            }, 0.3f));

        }
    }
}
