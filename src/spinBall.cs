/*
 * Starts the wheel that spinBallMain turns. The first Level-tagged entry while the shared speed is
 * 0 copies this instance's spinBall_speed_data into it. An object named "1" sets the direction
 * flag true and one named "2" sets it false. The static fields are shared by all instances and are
 * zeroed in every Start.
 */
using UnityEngine;

public class spinBall : MonoBehaviour
{
    public static float spinBall_speed;
    public float spinBall_speed_data;
    public static bool spinBall_bool;
    // Start is called before the first frame update
    void Start()
    {
        spinBall_speed = 0;
        spinBall_bool = false;

    }

    // Update is called once per frame
    void Update()
    {


    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level" && spinBall_speed == 0)
        {
            if (gameObject.name == "1")
            {
                spinBall_bool = true;
            }
            if (gameObject.name == "2")
            {
                spinBall_bool = false;
            }
            spinBall_speed = spinBall_speed_data;

        }
    }
}
