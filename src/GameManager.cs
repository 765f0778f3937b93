/*
 * Persistent singleton that sets up the game session. On Start it reads two tables from test3.db
 * through dbAccess into the static AL_list and AL_Data lists, caches mask images, computes screen
 * scaling once and applies the saved mute flags to two audio mixers. It also starts a banner
 * request that reschedules itself. SendToService depends on those lists being loaded first; it
 * scans the rows and leaves its result in the static pendingAchievement. The lottery helpers read
 * and write _playerCache._playerData and persist changes through _playerCore.saveProfile, and the
 * many static fields are shared state for other scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using DG.Tweening.Core;
using System;
using UnityEngine.Audio;

[RequireComponent(typeof(PlayerCore))]
public class GameManager : define
{
    #region
    [HideInInspector]
    public static GameManager instance = null;

    public static GameObject[] control = new GameObject[2];
    public static GameObject[] images = new GameObject[2];
    /// <summary>
    /// Filled in Start with three mask images; slot 1 is the same object as images[1].
    /// </summary>
    public static GameObject[] images1 = new GameObject[3];
    public static Animator MouthAnimatorobj;
    public static GameObject restartButton, nextLevelButton;
    public static bool restartHintDue;
    public static int secondsSinceRelease;
    public static HingeJoint2D layDown;
    public static Transform posV3;
    public static string random;

    public bool debugMode = false;
    public bool removeTheArchive = false;

    #endregion

    #region 基础模块

    public PlayerCore playerCore;
    public MaskLayer maskLayer;
    public GameObject MainUI;
    public Vector3 CameraStartPosition = new Vector3(-12f, 36f, 168f);
    public Vector3 CameraStartRotation = new Vector3(5, 180, 0);
    [HideInInspector]
    public int MusicID = 1;
    #endregion

    #region 设置界面
    static public Texture2D texture2D;

    public MainUIManager UIMain;

    static public string texture2DName;

    [HideInInspector]
    public Camera mainCamera;

    public AudioMixer BGMMixer;

    public AudioMixer BGMMusic;

    public AudioSource Music;

    public AudioClip[] Musics;

    public GameObject MainCamerPath;

    static public GameObject lastKnocked;

    public Texture2D cursorTexture;


    #endregion
    static public int hintStage;
    static public int failedTries;
    static public bool intb;
    public static int LevelToJudgeInt;//用來判斷是哪個關卡放棄 1、放棄介面 2、中途暫停
    static public Material ropeMaterialOBJ;
    static public bool nextLevelMayBlink;

    #region 重生
    static public bool Restartbool;//判斷對話框出現的情況是不是為重生
    #endregion
    #region  最小角度檢查點

    public int MinorCheckpointRecordNume = 0; //子檢查點紀錄
    public int NumberOfTimes = 0; //由武器碰撞次數(玩家用來判斷是否超過碰撞次數限制)
    #endregion
    static public int RewardJudgment;
    public GameObject reachAStandard;
    public Sprite[] spS;
    #region 参考数据
    public UnityEngine.Sprite _sp;
    static public int level_restart;
    static public int Map16;
    static public int Map26;
    #endregion
    #region 资讯领取
    public static System.Collections.ArrayList AL_Data;
    public static System.Collections.ArrayList AL_list;
    #endregion
    #region 制作二级宝箱
    [HideInInspector]
    public System.Collections.Generic.List<int> gradualButtonRandSeedList = new System.Collections.Generic.List<int>();
    #endregion

    static public int pendingAchievement;
    static public int booDatabool;

    #region 广告反噬控制

    static public bool TheIllEffectsOfAdvertising;
    static public int rollerVideoLimit;

    /// <summary>
    /// Zero while no restore is pending. TheIllEffectsOfAdvertisingWay raises it to 1 and its
    /// delayed callback sets it back to 0, so overlapping calls schedule only one restore.
    /// </summary>
    private int coolingDown;
    #endregion

    /// <summary>
    /// 根据各类关卡的通关数据统计解锁条件
    /// </summary>
    public void SendToService()
    {
        // Rows of AL_list are split by column 5 into "1", "2" and "-1" groups, and rows with any
        // other value are ignored. Each group then counts rows whose column 3 is "2" within ranges
        // of column 2, and sets pendingAchievement when a count reaches its exact target. Start
        // must have loaded AL_list and AL_Data, and AL_Data needs at least 32 rows because index
        // 31 is read.
        List<string[]> chapterOneLevels = new List<string[]>();//普通关卡数据

        List<string[]> chapterTwoLevels = new List<string[]>();//周赛关卡数据
        List<string[]> christmasLevels = new List<string[]>();//年赛关卡数据

        int chapterOnePassed = 0;
        int passed1To3 = 0;
        int passed1To20 = 0; int passed21To40 = 0; int passed41To60 = 0; int chapterTwoPassed1To15 = 0;
        int chapterTwoPassed16To30 = 0; int chapterTwoPassed31To40 = 0;
        int christmasPassed = 0;

        for (int i = 0; i <AL_list.Count ; i++)
        {
            string[] strData = (string[])AL_list[i];    //遍历获得所有关卡信息

            #region 分关卡存储信息

            if (strData[5] == "1")
            {
                chapterOneLevels.Add(strData);
            }
            if (strData[5] == "2")
            {
                chapterTwoLevels.Add(strData);
            }
            if (strData[5] == "-1")
            {
                christmasLevels.Add(strData);
            }
            #endregion
        }

        #region 对访问的次数进行统计
        // The check for 30 sits inside the loop, so the flag is set and the profile saved on the
        // row that brings the count to 30 and again on any later row that leaves it at 30.
        for (int i = 0; i < chapterOneLevels.Count; i++)//30次连续通关
        {
            if (chapterOneLevels[i][3] == "2")
            {
                chapterOnePassed++;
            }
            if (chapterOnePassed == 30)
            {
                _playerCache._playerData.SelectLargeCheckpointBool = 2;
                _playerCore.saveProfile();
            }
            // A range counter only moves while column 4 of the matching AL_Data row is not "2".
            // Column 2 goes through int.Parse, which throws FormatException on non-numeric text.
            // Example: three rows with column 2 of 1, 2 and 3 and column 3 "2" bring passed1To3 to
            // 3 and set pendingAchievement to 1.
            string[] entry0 = (string[])AL_Data[0];
            if ((entry0[4]) != "2" && int.Parse(chapterOneLevels[i][2]) >= 1 && int.Parse(chapterOneLevels[i][2]) < 4)
            {
                if (chapterOneLevels[i][3] == "2")
                {
                    passed1To3++;
                }
                if (passed1To3 == 3)
                {
                    pendingAchievement = 1;
                }
            }
            string[] entry26 = (string[])AL_Data[26];
            if ((entry26[4]) != "2" && int.Parse(chapterOneLevels[i][2]) >= 1 && int.Parse(chapterOneLevels[i][2]) < 21)
            {
                if (chapterOneLevels[i][3] == "2")
                {
                    passed1To20++;
                }
                if (passed1To20 == 20)
                {
                    pendingAchievement = 2;
                }
            }
            string[] entry27 = (string[])AL_Data[27];
            if ((entry27[4]) != "2" && int.Parse(chapterOneLevels[i][2]) >= 21 && int.Parse(chapterOneLevels[i][2]) < 41)
            {
                if (chapterOneLevels[i][3] == "2")
                {
                    passed21To40++;
                }
                if (passed21To40 == 20)
                {
                    pendingAchievement = 3;
                }
            }
            string[] entry28 = (string[])AL_Data[28];
            if ((entry28[4]) != "2" && int.Parse(chapterOneLevels[i][2]) >= 41 && int.Parse(chapterOneLevels[i][2]) < 61)
            {
                if (chapterOneLevels[i][3] == "2")
                {
                    passed41To60++;
                }
                if (passed41To60 == 20)
                {
                    pendingAchievement = 4;
                }
            }
        }
        // This loop runs after the first group's loop, so a target reached here overwrites any
        // value from 1 to 4 set above. Its ranges 1–15, 16–30 and 31–40 use exclusive upper bounds
        // of 16, 31 and 41.
        for (int i = 0; i < chapterTwoLevels.Count; i++)
        {
            string[] entry29 = (string[])AL_Data[29];
            if ((entry29[4]) != "2" && int.Parse(chapterTwoLevels[i][2]) >= 1 && int.Parse(chapterTwoLevels[i][2]) < 16)
            {
                if (chapterTwoLevels[i][3] == "2")
                {
                    chapterTwoPassed1To15++;
                }
                if (chapterTwoPassed1To15 == 15)
                {
                    pendingAchievement = 5;
                }
            }
            string[] entry30 = (string[])AL_Data[30];
            if ((entry30[4]) != "2" && int.Parse(chapterTwoLevels[i][2]) >= 16 && int.Parse(chapterTwoLevels[i][2]) < 31)
            {
                if (chapterTwoLevels[i][3] == "2")
                {
                    chapterTwoPassed16To30++;
                }
                if (chapterTwoPassed16To30 == 15)
                {
                    pendingAchievement = 6;
                }
            }
            string[] entry31 = (string[])AL_Data[31];
            if ((entry31[4]) != "2" && int.Parse(chapterTwoLevels[i][2]) >= 31 && int.Parse(chapterTwoLevels[i][2]) < 41)
            {
                if (chapterTwoLevels[i][3] == "2")
                {
                    chapterTwoPassed31To40++;
                }
                if (chapterTwoPassed31To40 == 10)
                {
                    pendingAchievement = 7;
                }
            }
        }
        // The "-1" group has no range or AL_Data gate: its tenth row with column 3 "2" sets 8,
        // which is the last value written in the method.
        for (int i = 0; i < christmasLevels.Count; i++)
        {
            if (christmasLevels[i][3] == "2")
            {
                christmasPassed++;
            }
            if (christmasPassed == 10)
            {
                pendingAchievement = 8;
            }
        }
        #endregion


    }

    private void Awake()
    {
        // Language data is read on every Awake, including copies that destroy themselves right
        // after.
        define.ReadLanguage();
        // DontDestroyOnLoad is applied before the duplicate check, so a second copy is also marked
        // persistent until Destroy removes it at the end of the frame.
        DontDestroyOnLoad(gameObject);
        if (instance == null)
        {
            // Only the first instance resets these statics, and returning here skips the duplicate
            // check.
            Map26 = 0;
            Map16 = 0;
            pendingAchievement = 0;
            instance = this;
	        name = "GameManager";
            return;
        }
        if (instance != this)
        {
	        Destroy(gameObject);
        }
    }
    // Use this for initialization
    void Start()
    {
        rollerVideoLimit = 10;
        level_restart = 0;
        booDatabool = 0;
        // The database is opened, both tables are read into the static lists and then it is
        // closed; SendToService relies on these lists being filled.
        dbAccess db = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
        db.OpenDB("test3.db");
        AL_list = db.SingleSelectWhere("SELECT * FROM  minorlevel");
        AL_Data = db.SingleSelectWhere("SELECT * FROM illustratedHandbook ");
        db.CloseDB();
        intb = true;
        mainCamera = Camera.main;
        // transform.Find returns null for a missing child, and reading .gameObject from null
        // throws, so these child paths under MaskManager must exist.
        images[0] = transform.Find("MaskManager/Image").gameObject;
        images[1] = transform.Find("MaskManager/Image (1)").gameObject;
        images1[0] = transform.Find("MaskManager/Image (2)").gameObject;
        images1[1] = images[1];
        images1[2] = transform.Find("MaskManager/Image (3)").gameObject;
        hintStage = 1;


        initGameManager();

        // On the exposed "VolumeMaster" parameter, 0 plays at full level and -100 mutes. The
        // sound-effect flag drives BGMMixer and the music flag drives BGMMusic.
        if (_playerCache._playerData.isSoundEffect == true)
        {
            BGMMixer.SetFloat("VolumeMaster", 0);
        }
        else
        {
            BGMMixer.SetFloat("VolumeMaster", -100);
        }

        if (_playerCache._playerData.isMusic == true)
        {
            BGMMusic.SetFloat("VolumeMaster", 0);
        }
        else
        {
            BGMMusic.SetFloat("VolumeMaster", -100);
        }
        SuperTimer();
    }

    /// <summary>
    /// Requests a banner through LorbetraSdkUtil, then schedules itself again after a delay of 30
    /// through DelayToInvoke. The chain runs on this object's coroutines, so it ends only when the
    /// object is destroyed or its coroutines are stopped.
    /// </summary>
    public void SuperTimer()
    {
        LorbetraSdkUtil.GetInstance().CreateAd("banner_show", null);
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            SuperTimer();
        }, 30));
    }
    #region 屏幕参数计算
    private void initGameManager()
    {
        // A static flag guards this block, so the scaling is computed once even if the manager is
        // created again.
        if (!define._isScreenConfigInited)
        {
            define._realScreenSize = new Vector2(Screen.width, Screen.height);
            define._realScreenSizeCenter = define._realScreenSize / 2;

            float defineScreenAspect = define._screenSize.x / define._screenSize.y;
            float realScreenAspect = define._realScreenSize.x / define._realScreenSize.y;

            float w = 0, h = 0;

            // Fits the design size into the real screen: the tighter axis gives _scaleFactor and
            // the other axis is extended. Example: with _screenSize 1280×720 and a 2340×1080
            // screen, 2.17 > 1.78, so h = 720, _scaleFactor = 720/1080 ≈ 0.667, w = 2340 × 0.667 =
            // 1560 and _scaleFactorX = 1280/2340 ≈ 0.547.
            if (realScreenAspect > defineScreenAspect)
            {
                h = define._screenSize.y;
                define._scaleFactor = define._screenSize.y / define._realScreenSize.y;
                define._scaleFactorY = define._scaleFactor;
                define._scaleFactorX = define._screenSize.x / define._realScreenSize.x;
                w = define._realScreenSize.x * define._scaleFactor;
            }
            else
            {
                // A narrower or equal screen keeps the full design width and derives the height
                // instead. For example, 1280×720 fitted into 1080×1920 gives _scaleFactor ≈ 1.185
                // and h ≈ 2276.
                w = define._screenSize.x;
                define._scaleFactor = define._screenSize.x / define._realScreenSize.x;
                define._scaleFactorX = define._scaleFactor;
                define._scaleFactorY = define._screenSize.y / define._realScreenSize.y;
                h = define._realScreenSize.y * define._scaleFactor;
            }

            define._scaledScreenSize = new Vector2(w, h);
            define._isScreenConfigInited = true;
            Debug.Log("_realScreenSize:" + define._realScreenSize.ToString() + " _scaledScreenSize:"
                + define._scaledScreenSize.ToString() + " _scaleFactor:" + define._scaleFactor.ToString()
                + " _scaleFactorX:" + define._scaleFactorX.ToString()
                + " _scaleFactorY:" + define._scaleFactorY.ToString());
        }
    }

    //看广告反噬机制
    public void TheIllEffectsOfAdvertisingWay(Button but, GameObject obj)
    {
        // Only the call that finds coolingDown at 0 schedules the restore. After a delay of 300
        // the button is re-enabled and recoloured, obj is hidden, the draw flag is set back to 0
        // and the profile is saved.
        if (coolingDown == 0)
        {
            coolingDown += 1;
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                but.enabled = true;
                obj.SetActive(false);
                but.gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                coolingDown = 0;
                _playerCache._playerData.WhetherCanDrawALottery = 0;
                _playerCore.saveProfile();
            }, 300));
        }

    }
    //判断时间进行抽奖
    public void TimeData1Way(ArrayList Al1, ArrayList Al2, ArrayList Al3, GameObject btnStart, GameObject btnStart1, GameObject btnStartObj, GameObject btnStartObj1, Transform sp_turntable)
    {
        // Computes the whole seconds elapsed between now and the saved TimeData, both taken from
        // millisecond stamps. When TimeData1 minus that value drops below zero, a new draw is set
        // up. Example: TimeData1 3600 with 4000 s elapsed gives -400, which triggers a refresh.
        if (_playerCache._playerData.TimeData1 - (int)(define.ConvertTimeStampToDateTime(define.getTimeStampByMilli()) - define.ConvertTimeStampToDateTime(_playerCache._playerData.TimeData)).TotalSeconds < 0)
        {
            _playerCache._playerData.TimeData = define.getTimeStampByMilli();
            _playerCache._playerData.WhetherCanDrawALottery = 1;
            _playerCache._playerData.LookAtTheNumberOfRaffleTickets = 0;
            // Random.Range with ints excludes its upper bound, so any row can be picked, but an
            // empty list yields index 0 and that access then fails. Each prize is stored as column
            // 0, '@', column 5.
            string[] meat = (string[])Al2[UnityEngine.Random.Range(0, Al2.Count)];
            _playerCache._playerData.MeatDataNumber1 = meat[0] + "@" + meat[5];
            string[] hand = (string[])Al1[UnityEngine.Random.Range(0, Al1.Count)];
            _playerCache._playerData.HandDataNumber1 = hand[0] + "@" + hand[5];
            string[] person = (string[])Al3[UnityEngine.Random.Range(0, Al3.Count)];
            _playerCache._playerData.PersonDataNumber1 = person[0] + "@" + person[5];
            _playerCore.saveProfile();
        }
        // Split('@') gives [0] for the label text and [1] for the image loaded under the Resources
        // path picture/picture/. The stored strings must therefore contain '@' even when no
        // refresh happened above.
        sp_turntable.Find("MeatDataNumberFake").GetComponent<Image>().sprite = ChangeToSprite((Texture2D)UnityEngine.Resources.Load("picture/picture/" + _playerCache._playerData.MeatDataNumber1.Split('@')[1]));
        sp_turntable.Find("MeatDataNumberFake").GetChild(0).GetComponent<Text>().text = _playerCache._playerData.MeatDataNumber1.Split('@')[0];
        sp_turntable.Find("HandDataNumberFake").GetComponent<Image>().sprite = ChangeToSprite((Texture2D)UnityEngine.Resources.Load("picture/picture/" + _playerCache._playerData.HandDataNumber1.Split('@')[1]));
        sp_turntable.Find("HandDataNumberFake").GetChild(0).GetComponent<Text>().text = _playerCache._playerData.HandDataNumber1.Split('@')[0];
        sp_turntable.Find("PersonDataNumberFake").GetComponent<Image>().sprite = ChangeToSprite((Texture2D)UnityEngine.Resources.Load("picture/picture/" + _playerCache._playerData.PersonDataNumber1.Split('@')[1]));
        sp_turntable.Find("PersonDataNumberFake").GetChild(0).GetComponent<Text>().text = _playerCache._playerData.PersonDataNumber1.Split('@')[0];
        // A positive value means a free draw, so only btnStart is shown.
        if (_playerCache._playerData.WhetherCanDrawALottery > 0)
        {
            btnStart.gameObject.SetActive(true);
            btnStart1.gameObject.SetActive(false);
            btnStartObj.gameObject.SetActive(false);
        }
        else
        {
            // With zero draws and btnStart hidden, a ready rewarded video shows btnStart1 in full
            // colour with btnStartObj1 hidden; otherwise btnStart1 is greyed and btnStartObj1 is
            // shown. If btnStart is still active, nothing changes here.
            if (btnStart.activeSelf == false)
            {
                if (IronSource.Agent.isRewardedVideoAvailable() && _playerCache._playerData.WhetherCanDrawALottery == 0)
                {
                    btnStart1.gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                    btnStart.gameObject.SetActive(false);
                    btnStart1.gameObject.SetActive(true);
                    btnStartObj.gameObject.SetActive(true);
                    btnStartObj1.gameObject.SetActive(false);
                }
                else
                {

                    btnStart1.gameObject.GetComponent<Image>().color = new Color(0.3f, 0.3f, 0.3f, 1f);
                    btnStart.gameObject.SetActive(false);
                    btnStart1.gameObject.SetActive(true);
                    btnStartObj.gameObject.SetActive(true);
                    btnStartObj1.gameObject.SetActive(true);
                }

            }

        }
        // A negative value is checked after the branches above; it greys btnStart1 and disables
        // its Button component.
        if (_playerCache._playerData.WhetherCanDrawALottery < 0)
        {
            btnStartObj1.gameObject.SetActive(true);
            btnStart1.GetComponent<Button>().enabled = false;
            btnStart1.gameObject.GetComponent<Image>().color = new Color(0.3f, 0.3f, 0.3f, 1f);
        }
    }

    #endregion
    #region 对通知提示框进行相关数据传递

    /// <summary>
    /// 对通知提示框进行相关数据传递完成提示 
    /// </summary>
    /// <param name="pParams">P parameters.</param>
    void ShowAlertByNotification(Hashtable pParams)
    {
        // Each key must be a kAlertTypes and each value a Hashtable, or the casts throw. ShowAlert
        // is called once per entry, so one notification can open several windows.
        foreach (DictionaryEntry entry in pParams)
        {
            Debug.Log(entry.Value);
            _maskLayer.ShowAlert((kAlertTypes)entry.Key, (Hashtable)entry.Value);
        }
    }
    #endregion
    #region 开启关闭游戏声音
    public void volumemasters(bool onoff)
    {
        // Only the music mixer changes here. The flag is saved with the profile, so Start applies
        // it on the next launch.
        _playerCache._playerData.isMusic = onoff;
        if (_playerCache._playerData.isMusic == false)
        {
            BGMMusic.SetFloat("VolumeMaster", -100);
            _playerCache._playerData.isMusic = false;
            _playerCore.saveProfile();
        }
        else
        {
            BGMMusic.SetFloat("VolumeMaster", 0);
            _playerCache._playerData.isMusic = true;
            _playerCore.saveProfile();
        }
    }
    #endregion
    #region 鼠标自定义
    /// <summary>
    /// 鼠标自定义
    /// </summary>
    public void MouseSelet()
    {
        // A Vector2.zero hotspot puts the click point at the texture's top-left, while MouseNormal
        // passes null to return to the system cursor.
        Cursor.SetCursor(cursorTexture, Vector2.zero, CursorMode.Auto);
    }

    public void MouseNormal()
    {
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }
    #endregion
    // Update is called once per frame
    void Update()
    {

    }
    void FixedUpdate()
    {

    }
    static private bool bStop = true;
}
