/*
 * Builds the paged level-select grid for the major stage in LargeCheckpointRecordFake, at 20
 * levels per page. Start works out how many levels the stage has, the page count, and which page
 * to open first. It then clones page objects under pos1 and level buttons into each page's grid.
 * Each button is styled by state from the level's minorlevel row, and FScrollPage is initialised
 * to the chosen page. The goBack button closes the alert.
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

public class ChooseLevels : UIAlertLayer
{
    public static int currentPage;

    public GameObject pos;

    public GameObject obj;

    public GameObject Hint;

    public GameObject pos1;

    public GameObject obj1;

    /// <summary>
    /// One-based number of the page to open first; it is passed to FScrollPage.Init minus one.
    /// </summary>
    private static int _int;

    /// <summary>
    /// Number of pages, that is the ceiling of intGame / 20.
    /// </summary>
    public static int _intData;

    public Button pageDown;

    public Button previousPage;

    /// <summary>
    /// Number of levels in the stage being shown.
    /// </summary>
    private int intGame;

    /// <summary>
    /// Exclusive upper bound of the level indices placed on the page being filled.
    /// </summary>
    private int gameOBJ;

    public Button goBack;

    private ArrayList AList;

    private void Start()
    {
        this.gameOBJ = 20;
        ChooseLevels._int = 1;
        ChooseLevels._intData = 1;
        // Stage 1 is fixed at 60 levels. For later stages, 60 per earlier stage is subtracted, so
        // with MinorCheckpointRecordNume = 75 and stage "2" the count is 15.
        this.intGame = this._gameManager.MinorCheckpointRecordNume;
        if (MainUIManager.LargeCheckpointRecordFake == "1")
        {
            this.intGame = 60;
        }
        else if (MainUIManager.LargeCheckpointRecordFake == "2")
        {
            this.intGame -= 60;
        }
        else if (MainUIManager.LargeCheckpointRecordFake == "3")
        {
            this.intGame -= 120;
        }
        else if (MainUIManager.LargeCheckpointRecordFake == "4")
        {
            this.intGame -= 180;
        }
        // This is ceiling division: 45 levels gives 3 pages, and 40 levels gives 2.
        if (this.intGame % 20 == 0)
        {
            ChooseLevels._intData = this.intGame / 20;
        }
        else
        {
            ChooseLevels._intData = this.intGame / 20 + 1;
        }
        dbAccess db = this._gameManager.MainUI.gameObject.GetComponent<dbAccess>();
        db.OpenDB("test3.db");
        this.AList = db.SingleSelectWhere("SELECT * FROM minorlevel WHERE majorhurdles=" + MainUIManager.LargeCheckpointRecordFake);
        db.CloseDB();
        // When browsing a stage other than the current one, the first page opened is the one
        // holding the first row whose state (column 3) is not "2". Column 2 is the level number,
        // so level 27 gives 27 / 20 + 1 = page 2. If every row is "2", the page stays 1.
        if (MainUIManager.LargeCheckpointRecordFake != MainUIManager.LargeCheckpointRecord)
        {
            for (int i = 0; i < this.AList.Count; i++)
            {
                string[] row = (string[])this.AList[i];
                if (row[3] != "2")
                {
                    if (int.Parse(row[2]) % 20 == 0)
                    {
                        ChooseLevels._int = int.Parse(row[2]) / 20;
                    }
                    else
                    {
                        ChooseLevels._int = int.Parse(row[2]) / 20 + 1;
                    }
                    break;
                }
            }
        }
        else
        {
            // On the current stage, the page holding the current minor level of stage 1 or 2 opens
            // first; other stages stay on page 1.
            if (MainUIManager.LargeCheckpointRecordFake == "1")
            {
                if (int.Parse(MainUIManager.MinorCheckpointRecord1) % 20 == 0)
                {
                    ChooseLevels._int = int.Parse(MainUIManager.MinorCheckpointRecord1) / 20;
                }
                else
                {
                    ChooseLevels._int = int.Parse(MainUIManager.MinorCheckpointRecord1) / 20 + 1;
                }
            }
            if (MainUIManager.LargeCheckpointRecordFake == "2")
            {
                if (int.Parse(MainUIManager.MinorCheckpointRecord2) % 20 == 0)
                {
                    ChooseLevels._int = int.Parse(MainUIManager.MinorCheckpointRecord2) / 20;
                }
                else
                {
                    ChooseLevels._int = int.Parse(MainUIManager.MinorCheckpointRecord2) / 20 + 1;
                }
            }
        }
        // Page clones are named "1", "2" and so on. The loop starts at 1 because the Find calls
        // below also expect a child named "0" already under pos1.
        for (int j = 1; j < ChooseLevels._intData; j++)
        {
            GameObject page = UnityEngine.Object.Instantiate<GameObject>(this.obj1);
            page.transform.SetParent(this.pos1.transform, true);
            page.name = j.ToString();
        }
        for (int k = 0; k < ChooseLevels._intData; k++)
        {
            // With intGame = 45, page 0 holds indices 0–19, page 1 holds 20–39, and page 2 is
            // capped to 40–44.
            this.gameOBJ = 20 * (k + 1);
            if (this.gameOBJ > this.intGame)
            {
                this.gameOBJ = this.intGame;
            }
            for (int l = (k + 1) * 20 - 20; l < this.gameOBJ; l++)
            {
                // Each button is cloned from the first child of that page's grid, so the template
                // must stay first.
                GameObject levelButton = UnityEngine.Object.Instantiate<GameObject>(this.pos1.transform.Find(k.ToString() + "/GameObject").GetChild(0).gameObject);
                levelButton.transform.SetParent(this.pos1.transform.Find(k.ToString() + "/GameObject"), true);
                levelButton.SetActive(true);
                levelButton.transform.Find("Text").GetComponent<Text>().text = (l + 1).ToString();
                levelButton.transform.localScale = new Vector3(1f, 1f, 1f);
                if (MainUIManager.LargeCheckpointRecord == "1" && MainUIManager.LargeCheckpointRecordFake == "1")
                {
                    // The "Image (2)" marker is shown by comparing the button's number text with
                    // the current minor level, and only when the current stage is being viewed.
                    if (levelButton.transform.Find("Text").GetComponent<Text>().text == MainUIManager.MinorCheckpointRecord1)
                    {
                        levelButton.transform.Find("Image (2)").gameObject.SetActive(true);
                    }
                }
                else if (MainUIManager.LargeCheckpointRecord == "2" && MainUIManager.LargeCheckpointRecordFake == "2" && levelButton.transform.Find("Text").GetComponent<Text>().text == MainUIManager.MinorCheckpointRecord2)
                {
                    levelButton.transform.Find("Image (2)").gameObject.SetActive(true);
                }
                // Rows are read by level index, so AList must be in level order with at least
                // intGame rows, or this indexing throws.
                string[] row = (string[])this.AList[l];
                kAlert KA = define.ParseEnum<kAlert>(row[3]);
                this.state(KA, levelButton.GetComponent<Image>());
            }
        }
        this.pos1.transform.parent.GetComponent<FScrollPage.FScrollPage>().Init(ChooseLevels._int - 1);
        this.goBack.onClick.AddListener(delegate
        {
            this._maskLayer.RemoveOnlyAlert(kAlertTypes.ChooseLevels);
        });
    }

    private void Update()
    {
    }

    /// <summary>
    /// Maps a level state to the button's look. Lock uses sprite 000015, hides the number, shows
    /// the "Image (1)" icon and disables the Button. PassABarrier uses sprite 000014 and shows the
    /// "Image" mark. Unlock and JumpOff only set sprite 000014, and any other value leaves the
    /// cloned template's look.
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
}
