/*
 * On its first collision with a "Level" object, plays Musics[7] if its parent is named "17". It
 * then gives the hit object's parent LineRenderer the player's rope material variant ending in _0.
 * hitCount is never reset, so this happens once.
 */
using UnityEngine;
public class actinoerythrin : define
{
    private int hitCount;
	void Start () {
    }
	void Update () {
	}
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level" && hitCount == 0)
        {
            hitCount++;
            if (transform.parent.name == "17")
            {
                _gameManager.Music.PlayOneShot(_gameManager.Musics[7]);
            }
            collision.gameObject.transform.parent.GetComponent<LineRenderer>().materials = new Material[] { (Material)Resources.Load("picture/getthecheesetosickbay/rope_" + _playerCache._playerData.MeatDataNumber + "_0") };
        }
    }
}
