/*
 * Stores this object's name, parsed as an integer, in SelectLargeCheckpoint.TheRollingPages; a
 * non-numeric name throws FormatException.
 */
using UnityEngine;

public class game : define
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void HintWay() {
        SelectLargeCheckpoint.TheRollingPages = int.Parse(name);
    }
}
