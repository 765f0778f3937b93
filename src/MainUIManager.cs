/*
 * Drives the menu and level flow: on start it restores the chapter and level from the profile,
 * clamps the level to each chapter's cap, and requests the level view through the
 * TheInterfaceConversion notification. That notification reaches managementAnimationOut, which
 * clears alerts and either shows the home page or replaces the current level with the prefab for
 * the active chapter and level. The static chapter and level strings are shared with Destination,
 * which advances them on completion. Other members handle chapter unlocking in test3.db, a
 * home-image sequence, the next-level button sprite and screen capture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using AssemblyCSharp;

public class MainUIManager : define
{
    public GameObject MainInterfaceObj;
    public GameObject getthecheesetosickbayObj;
    public GameObject MinorLevelSelectionObj;
    public GameObject LevelObj;
    public static string LargeCheckpointRecordFake;
    /// <summary>
    /// Active chapter: "1", "2" and "-1" select which of the three level counters below is used;
    /// any other value matches no branch in this file.
    /// </summary>
    public static string LargeCheckpointRecord;
    public static string MinorCheckpointRecord1;
    public static string MinorCheckpointRecord2;
    public static string MinorCheckpointRecord_1;
    /// <summary>
    /// Number of home images revealed; the delayed reveals and the start button index imagess with
    /// it, and 4 or more means the sequence is done.
    /// </summary>
    public static int homeImagesShown;
    string cameraPath;
    void Start()
    {
        _playerCache._playerData.TimeData1 = 7200;
        _playerCore.saveProfile();
        RegistNotification(this, kNotificationKeys.TheInterfaceConversion, secondManagementTheInterfaceConversion);
        RegistNotification(this, kNotificationKeys.SwitchingCARDSCommon, SwitchingCARDSCommonWay);
        RegistNotification(this, kNotificationKeys.CaseBreaking, CaseBreakingWay);
        LargeCheckpointRecordFake = _playerCache._playerData.LargeCheckpointRecordName;
        LargeCheckpointRecord = _playerCache._playerData.LargeCheckpointRecordName;
        // A saved level above the chapter's cap is clamped and saved back: chapter "1" caps at 60,
        // "2" at 40, "-1" at 10, so a saved "65" in chapter 1 becomes "60". int.Parse throws on a
        // non-numeric saved value.
        if (_playerCache._playerData.LargeCheckpointRecordName == "1")
        {
            MinorCheckpointRecord1 = _playerCache._playerData.MinorCheckpointRecordName;
            if (int.Parse(MinorCheckpointRecord1) > 60)
            {
                MinorCheckpointRecord1 = "60";
                _playerCache._playerData.MinorCheckpointRecordName = "60";
                _playerCore.saveProfile();
            }

        }
        else if (_playerCache._playerData.LargeCheckpointRecordName == "2")
        {
            MinorCheckpointRecord2 = _playerCache._playerData.MinorCheckpointRecordName;
            if (int.Parse(MinorCheckpointRecord2) > 40)
            {
                MinorCheckpointRecord2 = "40";
                _playerCache._playerData.MinorCheckpointRecordName = "40";
                _playerCore.saveProfile();
            }
        }
        else if (_playerCache._playerData.LargeCheckpointRecordName == "-1")
        {
            MinorCheckpointRecord_1 = _playerCache._playerData.MinorCheckpointRecordName;
            if (int.Parse(MinorCheckpointRecord_1) > 10)
            {
                MinorCheckpointRecord_1 = "10";
                _playerCache._playerData.MinorCheckpointRecordName = "10";
                _playerCore.saveProfile();
            }
        }
        Hashtable hash1 = new Hashtable();
        hash1.Add("type", (int)kManagements.Level);

        PostNotification(kNotificationKeys.TheInterfaceConversion, hash1);
        homeImagesShown = 0;
        // MinorCheckpointRecord1 is tested whatever the active chapter. Unless it is "1" the level
        // view is requested again; at "1" the home images are revealed one by one instead.
        if (MinorCheckpointRecord1 != "1")
        {
            Hashtable hash = new Hashtable();
            hash.Add("type", (int)kManagements.Level);
            PostNotification(kNotificationKeys.TheInterfaceConversion, hash);
        }
        else if (MinorCheckpointRecord1 == "1")
        {

            // Each reveal runs only if the count still equals its index, so images appear in order
            // at 1.5, 3, 4.5 and 6 s, and one already shown by a start-button click is not shown
            // twice.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
{
    if (homeImagesShown == 0)
    {

        MainInterfaceObj.GetComponent<HomePage>().imagess[homeImagesShown].SetActive(true);
        homeImagesShown++;
    }
}, 1.5f));
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                if (homeImagesShown == 1)
                {

                    MainInterfaceObj.GetComponent<HomePage>().imagess[homeImagesShown].SetActive(true);
                    homeImagesShown++;
                }
            }, 3f));
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                if (homeImagesShown == 2)
                {

                    MainInterfaceObj.GetComponent<HomePage>().imagess[homeImagesShown].SetActive(true);
                    homeImagesShown++;
                }
            }, 4.5f));
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                if (homeImagesShown == 3)
                {

                    MainInterfaceObj.GetComponent<HomePage>().imagess[homeImagesShown].SetActive(true);
                    homeImagesShown++;
                }
            }, 6f));

        }
        //开启游戏
        MainInterfaceObj.GetComponent<HomePage>().startGame.onClick.AddListener(delegate
        {
            // Once all four images are shown, a click requests the level view.
            if (homeImagesShown >= 4)
            {
                Hashtable hash2 = new Hashtable();
                hash2.Add("type", (int)kManagements.Level);

                PostNotification(kNotificationKeys.TheInterfaceConversion, hash2);

            }
            // Parenting imageOBJ to its parent's third child and then to that child's parent
            // returns it to its original parent as the last sibling, drawing it above the others.
            _gameManager.UIMain.LevelObj.GetComponent<LevelManager>().imageOBJ.transform.SetParent(_gameManager.UIMain.LevelObj.GetComponent<LevelManager>().imageOBJ.transform.parent.GetChild(2), false);
            _gameManager.UIMain.LevelObj.GetComponent<LevelManager>().imageOBJ.transform.SetParent(_gameManager.UIMain.LevelObj.GetComponent<LevelManager>().imageOBJ.transform.parent.parent, false);
            // Each click also shows the image at the current count and advances the count.
            MainInterfaceObj.GetComponent<HomePage>().imagess[homeImagesShown].SetActive(true);
            homeImagesShown++;

        });
        StopCoroutine("availableWay");
        InvokeRepeating("availableWay", 3f, 1f);
    }
    /// <summary>
    /// Shows spS[1] on the next-level button while a rewarded video is available and spS[0] while
    /// not; any other sprite is left as it is. Exceptions are ignored.
    /// </summary>
    void availableWay()
    {
        try
        {
            bool available = IronSource.Agent.isRewardedVideoAvailable();
            if (!available && GameManager.nextLevelButton.gameObject.GetComponent<Image>().sprite == _gameManager.spS[1])
            {
                GameManager.nextLevelButton.gameObject.GetComponent<Image>().sprite = _gameManager.spS[0];
            }
            else if (available && GameManager.nextLevelButton.gameObject.GetComponent<Image>().sprite == _gameManager.spS[0])
            {
                GameManager.nextLevelButton.gameObject.GetComponent<Image>().sprite = _gameManager.spS[1];
            }
        }
        catch (System.Exception ex)
        {

        }
    }
    void changeHomeLogo()
    {
        Hashtable hashtable = new Hashtable();
        hashtable.Add("spriteID", 0);
    }
    /// <summary>
    /// Advances the active chapter's level by one, e.g. "7" to "8", and reloads the level view; the
    /// profile and test3.db are not updated here.
    /// </summary>
    public void SwitchingCARDSCommonWay(Hashtable hash = null)
    {
       
        if (LargeCheckpointRecord == "1")
        {
            int level = int.Parse(MinorCheckpointRecord1);
            level++;
            MinorCheckpointRecord1 = level.ToString();
        }
        else if (LargeCheckpointRecord == "2")
        {
            int level = int.Parse(MinorCheckpointRecord2);
            level++;
            MinorCheckpointRecord2 = level.ToString();
        }
        else if (LargeCheckpointRecord == "-1")
        {
            int level = int.Parse(MinorCheckpointRecord_1);
            level++;
            MinorCheckpointRecord_1 = level.ToString();
        }
        Hashtable hash1 = new Hashtable();
        hash1.Add("type", (int)kManagements.Level);

        PostNotification(kNotificationKeys.TheInterfaceConversion, hash1);
    }
    public void CaseBreakingWay(Hashtable hash = null)
    {
        // Uses the key "Type", capitalised unlike the "type" key of the view notifications.
        Destroy((GameObject)hash["Type"]);
    }
    public void secondManagementTheInterfaceConversion(Hashtable hash = null)
    {
        managementAnimationOut(hash);
    }
    private void managementAnimationOut(Hashtable hash = null)
    {
        // Every alert in _prefabRelated is removed before any view change, so no alert carries
        // over.
        _maskLayer.CleanAlert(kAlertTypes.Rebounding);
        foreach (KeyValuePair<kAlertTypes, GameObject> alert in _maskLayer._prefabRelated)
        {
            _maskLayer.RemoveOnlyAlert(alert.Key);
        }
        if (hash != null)
        {
            // hash["type"] holds the int value of a kManagements member; it is turned into text
            // and parsed back into the enum.
            switch (ParseEnum<kManagements>(hash["type"].ToString()))
            {
                //首页
                case kManagements.homePage:
                    MainInterfaceObj.SetActive(true);
                    getthecheesetosickbayObj.SetActive(false);
                    MinorLevelSelectionObj.SetActive(false);
                    LevelObj.SetActive(false);
                    break;
                case kManagements.Level:

                    // The previous level's content is destroyed before MinorGenerateChoose adds
                    // the new one under the same parent.
                    LevelObj.GetComponent<LevelManager>().level.GetComponent<ToDelete>().DestroyObj();

                    try
                    {
                    }
                    catch (System.Exception EX)
                    { }
                    MainInterfaceObj.SetActive(false);
                    LevelObj.SetActive(true);
                    MinorGenerateChoose();

                    Hashtable _hash1 = new Hashtable();
                    _hash1.Add("text", "111");
                    _maskLayer.ShowOnlyAlert(kAlertTypes.set, _hash1);
                    // Chapter "1" level "49" fires event 16 when Map16 is at least 10; chapter "2"
                    // level "18" fires event 25 when Map26 is at least 5.
                    if (GameManager.Map16 >= 10 && MainUIManager.LargeCheckpointRecord == "1" && MainUIManager.MinorCheckpointRecord1 == "49")
                    {
                        _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("16", 16);
                    }
                    if (MainUIManager.LargeCheckpointRecord == "2" && MainUIManager.MinorCheckpointRecord2 == "18")
                    {
                        if (GameManager.Map26 >= 5)
                        {
                            _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("25", 25);
                        }
                    }

                    // A hash without "type1" makes the bool unboxing throw, so the catch shows the
                    // ArticleLevel alert; the posts in this file never set "type1". After the
                    // home-image sequence the count resets and the alert waits 0.8 s, then
                    // imageOBJ is hidden.
                    try
                    {
                        if ((bool)hash["type1"])
                        {
                        }
                    }
                    catch (System.Exception EX)
                    {

                        if (homeImagesShown >= 4)
                        {
                            homeImagesShown = 0;
                            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                            {
                                Hashtable _hash2 = new Hashtable();
                                _hash2.Add("text", "111");
                                _maskLayer.ShowOnlyAlert(kAlertTypes.ArticleLevel, _hash2);
                                LevelObj.GetComponent<LevelManager>().imageOBJ.SetActive(false);
                            }, 0.8f));
                        }
                        else
                        {
                            Hashtable _hash2 = new Hashtable();
                            _hash2.Add("text", "111");
                            _maskLayer.ShowOnlyAlert(kAlertTypes.ArticleLevel, _hash2);
                        }
                    }

                    break;

            }
        }

    }
    /// <summary>
    /// Unlocks the next chapter when column 1 of its row is not "1" and column 2 of the current
    /// chapter's row equals three times its minorlevel row count; e.g. 20 rows need "60". Both
    /// chapter rows must exist, or the [0] index throws.
    /// </summary>
    public void OpenLargePass()
    {
        GetComponent<dbAccess>().OpenDB("test3.db");
        ArrayList chapter = GetComponent<dbAccess>().SingleSelectWhere("SELECT * FROM level   WHERE name=" + LargeCheckpointRecord);
        ArrayList nextChapter = GetComponent<dbAccess>().SingleSelectWhere("SELECT * FROM level   WHERE name=" + (int.Parse(LargeCheckpointRecord) + 1).ToString());
        ArrayList levels = GetComponent<dbAccess>().SingleSelectWhere("SELECT * FROM minorlevel   WHERE name=" + LargeCheckpointRecord);

        GetComponent<dbAccess>().CloseDB();

        string[] nextChapterRow = (string[])nextChapter[0];
        if (nextChapterRow[1] != "1")
        {


            string[] chapterRow = (string[])chapter[0];
            if (int.Parse(chapterRow[2]) == levels.Count * 3)
            {
                GetComponent<dbAccess>().OpenDB("test3.db");

                GetComponent<dbAccess>().update("UPDATE level SET lock=1 WHERE name=" + (int.Parse(LargeCheckpointRecord) + 1).ToString());
                GetComponent<dbAccess>().CloseDB();
            }
        }
    }
    //en En生成选关
    public void GenerateChoose()
    {
        GetComponent<dbAccess>().OpenDB("test3.db");
        ArrayList n = GetComponent<dbAccess>().SingleSelectWhere("SELECT * FROM level ");
        GetComponent<dbAccess>().CloseDB();
    }
    //次级关卡生成选关
    public void MinorGenerateChoose()
    {
        // The path is Prefabs/Level{chapter}/level_{level}, e.g. chapter "2" level "18" gives
        // Prefabs/Level2/level_18. The first load uses MinorCheckpointRecord1 and is replaced for
        // each known chapter.
        Object prefab = Resources.Load("Prefabs/Level" + LargeCheckpointRecord + "/level_" + MinorCheckpointRecord1, typeof(GameObject));
        if (LargeCheckpointRecord == "1")
        {

            prefab = Resources.Load("Prefabs/Level" + LargeCheckpointRecord + "/level_" + MinorCheckpointRecord1, typeof(GameObject));
        }
        else if (LargeCheckpointRecord == "2")
        {
            prefab = Resources.Load("Prefabs/Level" + LargeCheckpointRecord + "/level_" + MinorCheckpointRecord2, typeof(GameObject));
        }
        else if (LargeCheckpointRecord == "-1")
        {
            prefab = Resources.Load("Prefabs/Level" + LargeCheckpointRecord + "/level_" + MinorCheckpointRecord_1, typeof(GameObject));
        }
        // Instantiate throws when no prefab exists at that path.
        GameObject game = Instantiate(prefab) as GameObject;
        game.GetComponent<RectTransform>().SetParent(LevelObj.GetComponent<LevelManager>().level.GetComponent<RectTransform>(), false);
        if (LargeCheckpointRecord == "1")
        {
            game.name = MinorCheckpointRecord1;
        }
        else if (LargeCheckpointRecord == "2")
        {
            game.name = MinorCheckpointRecord2;
        }
        else if (LargeCheckpointRecord == "-1")
        {
            game.name = MinorCheckpointRecord_1;
        }
        // Zero offsets put the instance's edges on its anchors, and scale is set to 1.
        game.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        game.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
        game.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
        game.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        System.GC.Collect();


    }
    //:选关
    public void MinorLevel(string st)
    {
        // Non-numeric input is ignored, and the chapter is taken only if column 1 of its level row
        // is "1"; then the home page is shown. The level counters are left unchanged.
        int levelNumber;
        if (!int.TryParse(st, out levelNumber))
        {
            return;
        }
        GetComponent<dbAccess>().OpenDB("test3.db");
        ArrayList chapter = GetComponent<dbAccess>().SingleSelectWhere("SELECT * FROM level WHERE name=" + levelNumber);
        GetComponent<dbAccess>().CloseDB();
        string[] row = (string[])chapter[0];
        if (row[1] == "1")
        {
            LargeCheckpointRecord = st;


            Hashtable _hash1 = new Hashtable();
            _hash1.Add("type", (int)kManagements.homePage);

            PostNotification(kNotificationKeys.TheInterfaceConversion, _hash1);
        }
    }
    //en:开始游戏
    public void MinorLevelGame(string st)
    {
        // Stores the chosen level for the active chapter and loads it.
        if (LargeCheckpointRecord == "1")
        {
            MinorCheckpointRecord1 = st;
        }
        else if (LargeCheckpointRecord == "2")
        {
            MinorCheckpointRecord2 = st;
        }
        else if (LargeCheckpointRecord == "-1")
        {
            MinorCheckpointRecord_1 = st;
        }
        Hashtable hash1 = new Hashtable();
        hash1.Add("type", (int)kManagements.Level);

        PostNotification(kNotificationKeys.TheInterfaceConversion, hash1);
    }

    public void GenerateChooseGame()
    {
    }
    public void QuitGame()
    {

        Application.Quit();
    }
    public void RestoreGame()
    {

    }
    public void ScreenShoot()
    {
        CaptureScreen();
        Debug.Log("屏幕截图");
    }
    public void CaptureScreen()
    {
        _gameManager.MainUI.SetActive(false);
        _maskLayer._maskLayer.SetMaskActive(false);
        Rect rect = new Rect(0, 0, Screen.width, Screen.height);
        // The captured texture is destroyed at once; screenComplete restores the UI 0.8 s later.
        Destroy(CaptureScreen(_gameManager.mainCamera, rect));
    }


    /// <summary>
    /// Renders the camera into a temporary render texture with a 16-bit depth buffer and reads r
    /// into an RGB24 texture. Detaching it from the camera and RenderTexture.active before
    /// destroying it lets later frames draw to the screen again. The caller owns the returned
    /// texture, and each call schedules screenComplete.
    /// </summary>
    public Texture2D CaptureScreen(Camera c, Rect r)
    {
        RenderTexture rt = new RenderTexture((int)r.width, (int)r.height, 16);
        c.targetTexture = rt;
        c.Render();
        RenderTexture.active = rt;
        Texture2D screenShot = new Texture2D((int)r.width, (int)r.height, TextureFormat.RGB24, false);
        screenShot.ReadPixels(r, 0, 0);
        screenShot.Apply();
        c.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);

        byte[] bytes = screenShot.EncodeToPNG();

        Invoke("screenComplete", 0.8f);
        return screenShot;
    }

    private void screenComplete()
    {
        // Shows the mask layer and MainUI again after a capture.
        _maskLayer.SetMaskActive(true);
        _gameManager.MainUI.SetActive(true);
        Hashtable _hashd = new Hashtable();
        _hashd.Add("text", cameraPath);
    }
}
