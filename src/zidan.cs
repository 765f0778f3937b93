/*
 * Holds a 2D collision handler that tests the other object for the Level tag.
 */
using UnityEngine;

public class zidan : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
        }
    }
}
