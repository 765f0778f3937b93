/*
 * Drives one bubble. Each frame it steps toward a shared target at a rising speed, grows until its
 * x scale reaches scale, and destroys itself once out of view. way destroys it early and way1
 * swaps its Image sprite. While it overlaps a "chain 6" Level object, every body under that
 * chain's parent gets drag 4, and the drag goes back to 0 when the overlap ends.
 */
using UnityEngine;

public class Bubble : define
{
    public static Transform target;
    public float m_speed;
    public float scale;
    public void way()
    {
        Destroy(gameObject);
    }
    public void way1(Sprite sp)
    {
        GetComponent<UnityEngine.UI.Image>().sprite = sp;
    }
    float scale_speed_tiem;
    public float scale_speed;
    // Use this for initialization
    void Start()
    {
        scale_speed_tiem = 0.001f;
    }
    void Update()
    {
        // The multiplier grows per frame, not per second. Starting from 0.001, after 10 frames it
        // is 0.009, so the step is 0.009 times m_speed.
        scale_speed_tiem += 0.0008f;
        transform.position = Vector3.MoveTowards(transform.position, target.position, scale_speed_tiem * m_speed);
        // Each growth step adds a whole scale_speed, so the size can pass scale by up to one step.
        if (transform.localScale.x < scale)
        {
            transform.localScale += new Vector3(scale_speed, scale_speed, 0);
        }
        if (!IsInView(transform.position))
        {
            Destroy(gameObject);
        }
    }
    //触发器处理区
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level" && collision.gameObject.name == "chain 6")
        {
            for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
            {
                collision.gameObject.transform.parent.GetChild(i).transform.GetComponent<Rigidbody2D>().drag = 4;
            }
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level" && collision.gameObject.name == "chain 6")
        {
            for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
            {
                collision.gameObject.transform.parent.GetChild(i).transform.GetComponent<Rigidbody2D>().drag = 0;
            }
        }
    }
    //触发器处理区
}
