/*
 * Flashes the Obj beams one at a time in a fixed rotation; way1 signals the interface after a
 * delay. Each way call waits 0.5 and shows only Obj[nextBeam]. It hides them all 0.5 later and
 * restarts 1 after the show, so one step takes 1.5.
 */
using System.Collections;
using UnityEngine;

public class laserWay : define
{
    public GameObject[] Obj;
    /// <summary>
    /// Index of the next beam to show. It wraps at 4, not at Obj.Length, so with fewer than four
    /// beams some steps show none, and beams past index 3 never light.
    /// </summary>
    int nextBeam;
    // Start is called before the first frame update
    void Start()
    {
        way();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void way()
    {
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
        {
            for (int i = 0; i < Obj.Length; i++)
            {
                if (nextBeam == i)
                {
                    Obj[i].SetActive(true);
                }
                else
                {
                    Obj[i].SetActive(false);
                }
            }
            nextBeam++;
            if (nextBeam >= 4)
            {
                nextBeam = 0;
            }
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate
            {
                  for (int i = 0; i < Obj.Length; i++)
            {
                    Obj[i].SetActive(false);
            }
            }, 0.5f));
          
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate
            {
                    way();
            }, 1f));
        }, 0.5f));
    }
    
    /// <summary>
    /// Called by laser on a hit; after a delay of 2 it posts TheInterfaceConversion with type
    /// kManagements.Level and type1 true.
    /// </summary>
    public void way1()
    {
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
        {
            Hashtable xx = new Hashtable();
            xx.Add("type", (int)kManagements.Level);
            xx.Add("type1",true);
            PostNotification(kNotificationKeys.TheInterfaceConversion, xx);
        },2));
    }
}
