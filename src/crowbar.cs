/*
 * Lets a crowbar's spring joint pay out while the link named "chain 6" stays in its trigger, and
 * damps the whole chain meanwhile. The stay handler arms this once and FixedUpdate lengthens the
 * joint. The exit handler resets the joint and drag, plays a sound and re-arms both handlers after
 * a delay of 1.
 */
using UnityEngine;

public class crowbar : define
{
    /// <summary>
    /// Set by the stay handler, cleared by the exit handler, and read on each physics step.
    /// </summary>
    bool payingOut;
    /// <summary>
    /// Both counters limit their handler to one action per pass and are reset together by the
    /// delayed callback.
    /// </summary>
    int stayCount;
    int exitCount;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
    private void FixedUpdate()
    {
        if (payingOut)
        {
            // Grows by 0.005 per physics step; at 50 steps per second that is 0.25 per second.
            transform.GetComponent<SpringJoint2D>().distance += 0.005f;
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level"&&collision.gameObject.name== "chain 6" &&stayCount==0)
        {
            stayCount++;
            payingOut = true;
            for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
            {
                // Every child of the chain's parent must carry a Rigidbody2D, or GetComponent
                // returns null here.
                collision.gameObject.transform.parent.GetChild(i).transform.GetComponent<Rigidbody2D>().drag = 2f;
            }
         
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level" && collision.gameObject.name == "chain 6"  && exitCount == 0)
        {
            exitCount++;
            payingOut = false;
            transform.GetComponent<SpringJoint2D>().distance = 0;
            for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
            {
                collision.gameObject.transform.parent.GetChild(i).transform.GetComponent<Rigidbody2D>().drag = 0f;
            }
            _gameManager.Music.PlayOneShot(_gameManager.Musics[5]);
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
            {
                stayCount = 0;
                exitCount = 0;
            }, 1));
        }
    }
}
