/*
 * Walks forward through every target and then back, for example 0, 1, 2, 1, 0, 1 with three
 * targets. It needs at least two targets.
 */
using UnityEngine;

public class shiftWay3 : MonoBehaviour
{
    public Transform[] target;
    int target0;
    public float m_speed = 0.001f;
    bool boo = false;
    private void Awake()
    {
        // Starts in the forward direction.
        boo = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(transform.position, target[target0].position) <= 0.1f)
        {
            if (target0 >= 0 && !boo) {
                target0 -- ;
            }
            else if (target0 <= target.Length - 1 && boo)
            {
                target0++;
            }

            // Direction flips only at the ends: false at the last index, true at index 0.
            if (target0 == target.Length - 1) {
                boo = false;
            }
            if (target0 == 0) { boo = true; }
        }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, target[target0].position, m_speed);
        }
       
    }
}
