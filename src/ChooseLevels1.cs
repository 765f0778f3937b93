using CarnivoreEat;

using System;

using System.Collections;





using DG.Tweening;

using LitJson;

using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

using MiliSdk;

public class ChooseLevels1 : UIAlertLayer
{
    private ArrayList AList;

    public GameObject pos1;

    public GameObject obj;

    public Button goBack;

    private void Start()
    {
        dbAccess component = this._gameManager.MainUI.gameObject.GetComponent<dbAccess>();
        component.OpenDB("test3.db");
        this.AList = component.SingleSelectWhere("SELECT * FROM minorlevel WHERE majorhurdles=" + MainUIManager.LargeCheckpointRecordFake);
        component.CloseDB();
        for (int i = 0; i < 10; i++)
        {
            GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.obj);
            gameObject.transform.SetParent(this.pos1.transform, true);
            gameObject.SetActive(true);
            gameObject.transform.Find("Text").GetComponent<Text>().text = (i + 1).ToString();
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            if (MainUIManager.LargeCheckpointRecord == "-1" && gameObject.transform.Find("Text").GetComponent<Text>().text == MainUIManager.MinorCheckpointRecord_1)
            {
                gameObject.transform.Find("Image (2)").gameObject.SetActive(true);
            }
            string[] array = (string[])this.AList[i];
            kAlert KA = define.ParseEnum<kAlert>(array[3]);
            this.state(KA, gameObject.GetComponent<Image>());
        }
        this.goBack.onClick.AddListener(delegate
        {
            this._maskLayer.RemoveOnlyAlert(kAlertTypes.ChooseLevels1);
        });
    }

    private void state(kAlert KA, Image mg)
    {
        switch (KA)
        {
            case kAlert.Lock:
                {
                    mg.sprite = ChangeToSprite(Resources.Load("picture/player/000015") as Texture2D);
                    mg.transform.Find("Text").gameObject.SetActive(false);
                    mg.transform.Find("Image (1)").gameObject.SetActive(true);
                    mg.GetComponent<Button>().enabled = false;
                    break;
                }
            case kAlert.Unlock:
                {
                    mg.sprite = ChangeToSprite(Resources.Load("picture/player/000014") as Texture2D);
                    break;
                }
            case kAlert.PassABarrier:
                {
                    mg.sprite = ChangeToSprite(Resources.Load("picture/player/000014") as Texture2D);
                    mg.transform.Find("Image").gameObject.SetActive(true);
                    break;
                }
            case kAlert.JumpOff:
                {
                    mg.sprite = ChangeToSprite(Resources.Load("picture/player/000014") as Texture2D);
                    break;
                }
        }
    }

    private void Update()
    {
    }
}
