/*
 * Holds two level mechanisms. magnetic turns its object a quarter turn every 1.5 until a "Level"
 * piece touches it; it then pins that piece's group and posts the interface notification after 2.
 * Manager alternates two pairs of light groups, switching each light's glow child and collider
 * radius together.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class magnetic : define
{
    /// <summary>
    /// Static, so every magnetic shares it: a hit on any one stops all of them turning, and any
    /// instance's Start sets it back to 1.
    /// </summary>
    public static int turning;
    // Start is called before the first frame update
    void Start()
    {
        turning = 1;
        Way();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Rotates -90 degrees about local z over 0.5 and reschedules only while turning is 1. Once
    /// turning changes, the pending call just returns and the loop ends.
    /// </summary>
    public void Way()
    {
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
        {
            if (turning==1)
            {
                transform.DORotate(new Vector3(0f, 0f, -90f), 0.5f, RotateMode.LocalAxisAdd);
                Way();
            }
        }, 1.5f));
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            // Each hit adds one, so any hit leaves turning above 1.
            turning += 1;
            for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
            {
                // Only position is frozen, so the pieces can still rotate.
                collision.gameObject.transform.parent.GetChild(i).transform.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY;
            }
            // The marker under sibling 5 is optional here: a missing child is swallowed, so the
            // notification below is still scheduled.
            try
            {
                collision.gameObject.transform.parent.GetChild(5).GetChild(0).GetChild(0).gameObject.SetActive(true);
            }
            catch { }
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
            {
                Hashtable xx = new Hashtable();
                xx.Add("type", (int)kManagements.Level);
                xx.Add("type1", true);
                PostNotification(kNotificationKeys.TheInterfaceConversion, xx);
            }, 2f));
        }
    }
}

/// <summary>
/// Each entry in the four arrays needs child 0 with a CircleCollider2D and a grandchild glow
/// object.
/// </summary>
public class Manager : MonoBehaviour {
    public float speed;
    public GameObject[] light1;
    public GameObject[] light2;
    public GameObject[] light3;
    public GameObject[] light4;
    // Start is called before the first frame update
    void Start()
    {
        lightWay();
    }

    // Update is called once per frame
    void Update()
    {

    }
	/// <summary>
	/// Schedules two callbacks at once: at speed, groups 3 and 4 light while 1 and 2 go dark, and
	/// at 2×speed the reverse happens before the cycle restarts. With speed 1, groups 3 and 4 light
	/// at 1, groups 1 and 2 at 2, and groups 3 and 4 again at 3.
	/// </summary>
	public void lightWay() {
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
        {
            foreach (GameObject light in light1) {
                // A radius of 0 shrinks a dark light's collider to nothing; 0.435 restores it when
                // the light is lit.
                light.transform.GetChild(0).GetComponent<CircleCollider2D>().radius = 0;
                light.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            }
            foreach (GameObject light in light2)
            {
                light.transform.GetChild(0).GetComponent<CircleCollider2D>().radius = 0;
                light.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            }
            foreach (GameObject light in light3)
            {
                light.transform.GetChild(0).GetComponent<CircleCollider2D>().radius = 0.435f;
                light.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            }
            foreach (GameObject light in light4)
            {
                light.transform.GetChild(0).GetComponent<CircleCollider2D>().radius = 0.435f;
                light.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            }
        }, speed * 1));

        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
        {
            foreach (GameObject light in light1)
            {
                light.transform.GetChild(0).GetComponent<CircleCollider2D>().radius = 0.435f;
                light.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            }
            foreach (GameObject light in light2)
            {
                light.transform.GetChild(0).GetComponent<CircleCollider2D>().radius = 0.435f;
                light.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            }
            foreach (GameObject light in light3)
            {
                light.transform.GetChild(0).GetComponent<CircleCollider2D>().radius = 0;
                light.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            }
            foreach (GameObject light in light4)
            {
                light.transform.GetChild(0).GetComponent<CircleCollider2D>().radius = 0;
                light.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            }
            lightWay();
        }, speed*2));
    }
}
