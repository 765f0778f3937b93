/*
 * Ping-pongs between two targets, starting toward target[1], and turns to face the direction of
 * travel.
 */
using UnityEngine;

public class shiftWay2 : MonoBehaviour
{
    public Transform[] target;
    int target0=1;
    public float m_speed = 0.001f;

    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(transform.position, target[target0].position) <= 0.1f)
        {
            if (target0 <= 0)
            {
                target0 = 1;
            }
            else if (target0 >= 0)
            {
                // Reached only when target0 is positive, so 1 becomes 0. Y rotation then follows
                // the index: 180 toward target[1], 0 toward target[0].
                target0--;
            }

            transform.rotation = Quaternion.Euler(transform.eulerAngles.x, 180 * target0, transform.eulerAngles.z);
        }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, target[target0].position, m_speed);
        }
      
    }
}
