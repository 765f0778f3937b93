/*
 * Holds an array of SpringJoint2D references, sj, assigned in the Inspector. Start and Update are
 * empty.
 */
using UnityEngine;

public class MeatS : define
{
    public SpringJoint2D[] sj;
    // Start is called before the first frame update
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {

    }
}
