/*
 * Plays a hit sound when this trigger is entered by an object that differs from
 * GameManager.lastKnocked and carries none of the excluded tags. The static ABool gate allows one
 * sound per 0.5 s across all instances.
 */
using UnityEngine;
using ProjLoader;

public class collide : define
{

    /// <summary>
    /// Static gate shared by every instance: 0 means a sound may play; it is reset 0.5 s after each
    /// play.
    /// </summary>
    static public int ABool = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
    }
    private void OnCollisionStay2D(Collision2D collision)
    {
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (GameManager.lastKnocked != collision.gameObject && collision.gameObject.tag != "Level" && collision.gameObject.tag != "Player" && collision.gameObject.tag != "player1" && collision.gameObject.tag != "X")
        {
            if (ABool == 0) {
                ABool++;
                GameManager.lastKnocked = collision.gameObject;
                _gameManager.Music.PlayOneShot(_gameManager.Musics[1]);
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate () {
                    ABool = 0;
                }, 0.5f));
            }
        }
    }

}
