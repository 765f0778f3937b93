/*
 * Each physics step, the speed shared through spinBall is ramped up and this object is rotated
 * about z.
 */
using UnityEngine;

public class spinBallMain : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {

        // Speeds below 1 grow by 0.005 per step and speeds between 1 and 10 grow by 0.01. Anything
        // above 10 is clamped to 10, and a speed of exactly 1 or 10 does not change.
        if (spinBall.spinBall_speed > 10)
        {
            spinBall.spinBall_speed = 10;
        }
        else if (spinBall.spinBall_speed != 0 && spinBall.spinBall_speed < 1)
        {
            spinBall.spinBall_speed += 0.005f;
        }
        else if (spinBall.spinBall_speed > 1 && spinBall.spinBall_speed < 10)
        {
            spinBall.spinBall_speed += 0.01f;
        }

        if (spinBall.spinBall_bool && spinBall.spinBall_speed != 0)
        {

            // The angle comes from Time.time times the speed and is not added step by step. For
            // example, 20 seconds at speed 2 gives roughly 40 degrees. A true flag turns one way
            // and false turns the other.
            transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.rotation.z + Time.time * spinBall.spinBall_speed);
        }
        else if (!spinBall.spinBall_bool && spinBall.spinBall_speed != 0)
        {
            transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.rotation.z + Time.time * -spinBall.spinBall_speed);
        }

    }
}
