/*
 * Shows the start-of-level banner and then closes it. Start calls CreateAd with "level_start" and
 * looks up the level's name in the minorlevel table for the current major and minor checkpoint. It
 * splits that name on underscores, and after 0.5 s writes a level label and the Chinese or English
 * part of the name into the two Text fields. At 2.8 s it removes the alert. The checkpoint values
 * come from static fields on MainUIManager, so they must be set before this alert is shown.
 */
using CarnivoreEat;

using System;

using System.Collections;


using System.Linq;



using DG.Tweening;

using LitJson;

using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

using MiliSdk;

public class ArticleLevel : UIAlertLayer
{
    public Text[] Article;

    private void Start()
    {
        LorbetraSdkUtil.GetInstance().CreateAd("level_start", null);
        dbAccess db = _gameManager.UIMain.gameObject.GetComponent<dbAccess>();
        db.OpenDB("test3.db");
        // The default query uses level 1. It is replaced only when the major record is "1", "2" or
        // "-1", so for any other value the level-1 name is used.
        ArrayList names = db.SingleSelectWhere("SELECT name FROM minorlevel WHERE level=1  and majorhurdles=" + MainUIManager.LargeCheckpointRecord);
        if (MainUIManager.LargeCheckpointRecord == "1")
        {
            names = db.SingleSelectWhere("SELECT name FROM minorlevel WHERE level=" + MainUIManager.MinorCheckpointRecord1 + " and majorhurdles=" + MainUIManager.LargeCheckpointRecord);
        }
        else if (MainUIManager.LargeCheckpointRecord == "2")
        {
            names = db.SingleSelectWhere("SELECT name FROM minorlevel WHERE level=" + MainUIManager.MinorCheckpointRecord2 + " and majorhurdles=" + MainUIManager.LargeCheckpointRecord);
        }
        else if (MainUIManager.LargeCheckpointRecord == "-1")
        {
            names = db.SingleSelectWhere("SELECT name FROM minorlevel WHERE level=" + MainUIManager.MinorCheckpointRecord_1 + " and majorhurdles=" + MainUIManager.LargeCheckpointRecord);
        }
        // The name column holds the language variants joined by '_': index 0 is used in the
        // Chinese build and index 1 otherwise, so "A_B" gives LV = {"A","B"}. An empty result
        // makes names[0] throw here, and a name with no '_' makes LV[1] throw later inside the
        // delayed callback.
        string[] LV = ((string[])names[0])[0].Split('_');
        // The database can be closed before the delayed callback runs because LV is captured by
        // the closure.
        db.CloseDB();
        // The text branches test LargeCheckpointRecordFake for "1" and "2" but
        // LargeCheckpointRecord for "-1". Any other combination leaves both texts unchanged.
        base.StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate
        {
            if (define.isChineseVersion)
            {
                if (MainUIManager.LargeCheckpointRecordFake == "1")
                {
                    this.Article[0].text = "第" + MainUIManager.MinorCheckpointRecord1 + "关";
                    this.Article[1].text = LV[0];
                }
                else if (MainUIManager.LargeCheckpointRecordFake == "2")
                {
                    // Level 40 of the second major stage shows the total meat count from the
                    // player's data in place of a level title.
                    if (int.Parse(MainUIManager.MinorCheckpointRecord2) == 40)
                    {
                        this.Article[0].text = "您一共浪费了" + this._playerCache._playerData.TheAmountOfMeat + "条肉";
                        this.Article[1].text = "后续更精彩";
                    }
                    else
                    {
                        this.Article[0].text = "第" + MainUIManager.MinorCheckpointRecord2 + "关";
                        this.Article[1].text = LV[0];
                    }
                }
                else if (MainUIManager.LargeCheckpointRecord == "-1")
                {
                    this.Article[0].text = "第" + MainUIManager.MinorCheckpointRecord_1 + "关";
                    this.Article[1].text = LV[0];
                }
            }
            else if (MainUIManager.LargeCheckpointRecordFake == "1")
            {
                this.Article[0].text = "LV" + MainUIManager.MinorCheckpointRecord1;
                this.Article[1].text = LV[1];
            }
            else if (MainUIManager.LargeCheckpointRecordFake == "2")
            {
                if (int.Parse(MainUIManager.MinorCheckpointRecord2) == 40)
                {
                    this.Article[0].text = "Congratulations！Totally,You wasted " + this._playerCache._playerData.TheAmountOfMeat + " chunk.";
                    this.Article[1].text = " There are more exciting later~";
                }
                else
                {
                    this.Article[0].text = "LV" + MainUIManager.MinorCheckpointRecord2;
                    this.Article[1].text = LV[1];
                }
            }
            else if (MainUIManager.LargeCheckpointRecord == "-1")
            {
                this.Article[0].text = "LV" + MainUIManager.MinorCheckpointRecord_1;
                this.Article[1].text = LV[1];
            }
        }, 0.5f));
        // The 2.8 s delay is longer than the 0.5 s delay above, so the texts are always filled
        // before CleanAlert removes the banner.
        base.StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate
        {
            this._maskLayer.CleanAlert(kAlertTypes.set);
        }, 2.8f));
    }

    private void Update()
    {
    }
}
