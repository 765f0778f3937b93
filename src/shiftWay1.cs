/*
 * Ping-pongs between target[0] and target[1] like shiftWay and turns to face the direction of
 * travel. way1 acts only while the static bo is true: it freezes the animator, hides "Meat" under
 * the grandparent, and 0.5 s later posts a Level switch and fires hurdle event 24.
 */
using System.Collections;
using UnityEngine;

public class shiftWay1 : define
{
    /// <summary>
    /// Static and shared; each instance's Start resets it to false.
    /// </summary>
    public static bool bo;
    public Transform[] target;
    int target0;
    public float m_speed = 0.001f;

    void Start()
    {
        bo = false;
    }
    void Update()
    {
        if (Vector3.Distance(transform.position, target[target0].position) <= 0.1f)
        {
            if (target0 >= 1)
            {
                target0 = 0;
            }
            else if (target0 <= 0)
            {
                target0++;
            }

            // Y rotation is 0 while heading to target[0] and 180 while heading to target[1].
            transform.rotation = Quaternion.Euler(transform.eulerAngles.x,180 * target0, transform.eulerAngles.z);
        }
        else
            
        {
            transform.position = Vector3.MoveTowards(transform.position, target[target0].position, m_speed);
        }

    }

    public void way1() {
        if (bo) {
            transform.GetComponent<Animator>().speed = 0;
            transform.parent.parent.Find("Meat").gameObject.SetActive(false);
            // The delay gives a half-second pause before the interface switch.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate () {
                Hashtable ht = new Hashtable();
                ht.Add("type", (int)kManagements.Level);
                ht.Add("type1", true);
                PostNotification(kNotificationKeys.TheInterfaceConversion, ht);
                _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("24", 24);
            },0.5f));
        }
    }
}
