/*
 * On the first contact with a "Level" object, plays a sound and makes two nested images opaque
 * white. It then starts an animatioControl and tweens a body from the hit object's group toward
 * transf[0] over 4 seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class feather : define
{
    public Transform[] transf;
    /// <summary>
    /// Never reset, so the effect fires once for the lifetime of this component.
    /// </summary>
    int hitCount;
    // Start is called before the first frame update
    void Start()
    {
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
            // The child indices are fixed, so the hit object's parent must have at least four
            // children with exactly this nesting.
            collision.gameObject.transform.parent.GetChild(3).GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color(1f,1f,1f,1);
            collision.gameObject.transform.parent.GetChild(3).GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color(1f,1f,1f,1);
            collision.gameObject.transform.parent.GetChild(3).GetChild(0).GetChild(0).GetComponent<animatioControl>().way();
            collision.gameObject.transform.parent.GetChild(1).GetChild(0).GetComponent<Rigidbody2D>().DOMove(transf[0].position, 4);
        }
    }
}
