using System.Collections;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 按钮
/// </summary>
public class buttonWay : define
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void way() {
        if (!GameManager.images1[0].activeSelf) { GameManager.hintStage = 2; }
        GameManager.images1[2].SetActive(false);
        GameManager.secondsSinceRelease = 1;
        GameManager.restartButton.GetComponent<Animator>().SetBool("bool1", false);
        GameManager.restartButton.GetComponent<Animator>().SetBool("bool2", true);
        Hashtable ht = new Hashtable();
        ht.Add("type", (int)kManagements.Level);
        ht.Add("type1", true);
        PostNotification(kNotificationKeys.TheInterfaceConversion, ht);
        GameManager.failedTries += 1;
    }
}
