/*
 * Holds an AudioClip array, AC, assigned in the Inspector. Its Update is empty.
 */
using UnityEngine;

public class ToDelete : define
{
    public AudioClip[] AC;

    // Update is called once per frame
    void Update()
    {

    }
}
