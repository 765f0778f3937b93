/*
 * Derives from define, and its Start and Update do nothing.
 */
using UnityEngine;

public class Totsxt : define
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
