/*
 * A collision with a Level-tagged object plays a sound. The sound is then re-armed after 1.5
 * seconds, or after 0.5 seconds when the parent is named "29".
 */
using UnityEngine;
using UnityEngine.UI;

public class xiu : define
{
    /// <summary>
    /// 0 means armed and 1 means waiting, so hits during the wait make no sound.
    /// </summary>
    private int hitCount;
    void Start()
    {
    }
    void Update()
    {
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level" && hitCount == 0)
        {
            hitCount++;
            _gameManager.Music.PlayOneShot(_gameManager.Musics[5]);
            if (transform.parent.name == "29")
            {
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    hitCount = 0;
                }, 0.5f));
            }
            // This also runs for "29", so that parent is re-armed at 0.5 seconds and reset again
            // at 1.5.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                hitCount = 0;
            }, 1.5f));
        }
    }
}
