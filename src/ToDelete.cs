/*
 * Holds an AudioClip array, AC, assigned in the Inspector. DestroyObj clears the level shown
 * before, so a new one can be loaded.
 */
using UnityEngine;

public class ToDelete : define
{
    public AudioClip[] AC;

    public void DestroyObj()
    {
        RemoveAllChild(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
