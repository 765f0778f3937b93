/*
 * Blinks the lightning objects on a fixed interval. Through way, it also updates shared
 * GameManager state and posts an interface notification.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class lightning : define
{
    public float lightning_speet;
    public GameObject[] lightningObj;
    // Start is called before the first frame update
    void Start()
    {
        lightningWay();
    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// 闪电
    /// </summary>
    public void lightningWay()
    {
        // Each object flips its own state, so objects that start active and inactive blink in
        // opposite phase; the method reschedules itself every lightning_speet.
        foreach (GameObject obj in lightningObj)
        {
            if (obj.gameObject.activeSelf)
                obj.gameObject.SetActive(false);
            else
                obj.gameObject.SetActive(true);
        }
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
        {
            lightningWay();
        }, lightning_speet));
    }
    //闪电锅炉
    public void way() {
        // hintStage becomes 2 only while images1[0] is hidden. Every other update here runs on each
        // call, so failedTries grows by one per call.
        if (!GameManager.images1[0].activeSelf)
        {
            GameManager.hintStage = 2;
        }
        GameManager.images1[2].SetActive(false);
        GameManager.secondsSinceRelease=1;
        GameManager.restartButton.GetComponent<Animator>().SetBool("bool1", false);
        GameManager.restartButton.GetComponent<Animator>().SetBool("bool2", true);
        Hashtable xx = new Hashtable();
        xx.Add("type", (int)kManagements.Level);
        xx.Add("type1", true);
        PostNotification(kNotificationKeys.TheInterfaceConversion, xx);
        GameManager.failedTries += 1;
    }
}
