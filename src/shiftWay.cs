/*
 * Moves the object back and forth between target[0] and target[1] at m_speed units per frame, so
 * the speed depends on frame rate.
 */
using UnityEngine;
/// <summary>
/// 横向移动
/// </summary>
public class shiftWay : MonoBehaviour
{
    public Transform[] target;
    int target0;
    public float m_speed = 0.001f;

    // Update is called once per frame
    void Update()
    {
        // Within 0.1 units the index flips between 0 and 1. Movement resumes on the next frame.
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
        }
        else
        {
            //xy平移
            transform.position = Vector3.MoveTowards(transform.position, target[target0].position, m_speed);
        }
    }
}
