/*
 * Builds a fixed grid of ten level buttons for the stage in LargeCheckpointRecordFake. Each button
 * is styled from column 3 of its minorlevel row, and the current level is marked when the player's
 * major record is "-1". The goBack button closes the alert.
 */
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
        dbAccess db = this._gameManager.MainUI.gameObject.GetComponent<dbAccess>();
        db.OpenDB("test3.db");
        this.AList = db.SingleSelectWhere("SELECT * FROM minorlevel WHERE majorhurdles=" + MainUIManager.LargeCheckpointRecordFake);
        db.CloseDB();
        // The count is fixed at ten, so the query must return at least ten rows in level order or
        // the AList lookup throws.
        for (int i = 0; i < 10; i++)
        {
            GameObject levelButton = UnityEngine.Object.Instantiate<GameObject>(this.obj);
            levelButton.transform.SetParent(this.pos1.transform, true);
            levelButton.SetActive(true);
            levelButton.transform.Find("Text").GetComponent<Text>().text = (i + 1).ToString();
            levelButton.transform.localScale = new Vector3(1f, 1f, 1f);
            // The marker compares the button's number text with MinorCheckpointRecord_1, so the
            // match is by string and not by number.
            if (MainUIManager.LargeCheckpointRecord == "-1" && levelButton.transform.Find("Text").GetComponent<Text>().text == MainUIManager.MinorCheckpointRecord_1)
            {
                levelButton.transform.Find("Image (2)").gameObject.SetActive(true);
            }
            // Column 3 holds the state name that ParseEnum converts to kAlert.
            string[] row = (string[])this.AList[i];
            kAlert KA = define.ParseEnum<kAlert>(row[3]);
            this.state(KA, levelButton.GetComponent<Image>());
        }
        this.goBack.onClick.AddListener(delegate
        {
            this._maskLayer.RemoveOnlyAlert(kAlertTypes.ChooseLevels1);
        });
    }

    /// <summary>
    /// Uses the same state-to-look mapping as ChooseLevels. Lock swaps the sprite, hides the
    /// number, shows the lock icon and disables the Button; the other three states only change the
    /// sprite, and PassABarrier also shows the "Image" mark.
    /// </summary>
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
