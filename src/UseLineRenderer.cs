/*
 * Draws the rope: its LineRenderer runs through the rope's links, the children of this object, with
 * the meat's material. The rope's HingeJoint2D, which holds it to the hand, is published as
 * GameManager.layDown.
 */
using UnityEngine;

public class UseLineRenderer : define
{
    public Material ropeMaterial;

    void Start()
    {
        ropeMaterial = (Material)Resources.Load("picture/getthecheesetosickbay/rope_" + _playerCache._playerData.MeatDataNumber);
        GetComponent<LineRenderer>().material = ropeMaterial;
        GameManager.layDown = GetComponentInChildren<HingeJoint2D>();
    }

    void Update()
    {
        LineRenderer line = GetComponent<LineRenderer>();
        line.positionCount = transform.childCount;
        for (int i = 0; i < transform.childCount; i++)
        {
            line.SetPosition(i, transform.GetChild(i).position);
        }
    }
}
