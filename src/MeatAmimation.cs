/*
 * Holds a Transform reference, zui, assigned in the Inspector. No code reads it.
 */
using UnityEngine;

public class MeatAmimation : MonoBehaviour
{
    public Transform zui;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }




}
