/*
 * Acts as a water zone. A Level-tagged body that enters gets linear drag Drag, and its drag is set
 * back to 0 when it leaves. The first entry plays a sound. When ResistanceMove is set, every entry
 * also starts shifting each child of layDown's parent along x on every physics step. The first
 * exit stops the music one second later, and Start stops it when the scene begins.
 */
using UnityEngine;

public class resistance : define
{
    /// <summary>
    /// 阻力
    ///
    /// </summary>
    /// 
    [Header("false物体不左右移动,true相反")]
    public bool ResistanceMove;
    /// <summary>
    /// Set on entry and never cleared, so the drift continues after the body leaves.
    /// </summary>
    private bool drifting;
    [Header("为负数向左移动并控制速度,向右相反")]
    public float Move=0.001f;
    [Header("水的阻力")]
    public float Drag=10f;
    /// <summary>
    /// entryCount allows the entry sound once, and exitCount allows the delayed music stop once.
    /// </summary>
    private int entryCount,exitCount;
    void Start()
    {
        _gameManager.Music.Stop();
        drifting = false;
    }


    void Update()
    {

    }

    private void FixedUpdate()
    {

        if (ResistanceMove && drifting)
        {
            for (int a = 0; a < GameManager.layDown.gameObject.transform.parent.childCount; a++)
            {
                // With the default Move of 0.001, each child shifts 0.00001 units per fixed step.
                // A negative Move shifts the children left.
                GameManager.layDown.gameObject.transform.parent.GetChild(a).transform.position = GameManager.layDown.gameObject.transform.parent.GetChild(a).transform.position + new Vector3((Move / 100), 0, 0);
            }


        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            
           drifting = true;
            collision.gameObject.transform.GetComponent<Rigidbody2D>().drag = Drag;
            if (entryCount == 0)
            {
                entryCount++;
                _gameManager.Music.PlayOneShot(_gameManager.Musics[8]);
            }

        }

    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            collision.gameObject.transform.transform.GetComponent<Rigidbody2D>().drag = 0;
            if (exitCount == 0)
            {
                exitCount++;
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    _gameManager.Music.Stop();
                }, 1f));
            }
        }

    }
}
