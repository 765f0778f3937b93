/*
 * Works the same way as the resistance water zone: drag is set on entry and cleared on exit, the
 * first entry plays a sound and the music stops after the first exit. The difference is the drift
 * step, which divides Move by a random integer. That integer is drawn separately for each child on
 * each step, so the motion jitters.
 */
using UnityEngine;

public class resistance1 : define
{
    /// <summary>
    /// 阻力
    ///
    /// </summary>
    /// 
    [Header("false物体不左右移动,true相反,有纰漏请用正式版")]
    public bool ResistanceMove;
    /// <summary>
    /// Turned on by entry and never reset, so the drift outlives the body's stay.
    /// </summary>
    private bool drifting;
    [Header("为负数向左移动并控制速度,向右相反,有纰漏请用正式版")]
    public float Move = 0.001f;
    [Header("水的阻力,有纰漏请用正式版")]
    public float Drag = 10f;
    /// <summary>
    /// Gate the one-time entry sound and the one-time delayed music stop.
    /// </summary>
    private int entryCount, exitCount;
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
                // The integer Random.Range(85, 115) returns 85 to 114. With Move at 0.001, a step
                // ranges from about 0.0000088 to 0.0000118 units.
                GameManager.layDown.gameObject.transform.parent.GetChild(a).transform.position = GameManager.layDown.gameObject.transform.parent.GetChild(a).transform.position + new Vector3((Move / Random.Range(85, 115)), 0, 0);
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
