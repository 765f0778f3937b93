/*
 * Drives the in-level button panel. A collapsible panel slides between Pos[0] on the left and
 * Pos[1] on the right. Buttons toggle sound effects, leave for level selection, open the
 * next-level prompt or the lucky roller, and restart the level. Start also publishes the restart
 * and next-level buttons through static GameManager fields and applies the saved music and sound
 * flags to the two mixers. The static int_s keeps the panel side across instances, so a new one
 * opens on the side the last one used.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class NewSetWay : UIAlertLayer {

    public Button Music;
    public Button ChooseClose;
    public Button TheNextLevel;
    public Button Turntable;
    public Button Restart;
    public Button FlexibleButton;
    public GameObject[] Pos;
    public GameObject Flexible;
    public GameObject Flexible1;
    /// <summary>
    /// Panel side shared by all instances: 1 after moving left, 0 after moving right, -1 before any
    /// move. Only a value above 0 starts the panel on the left.
    /// </summary>
    static int int_s = -1;
    /// <summary>
    // false ======>左边
    // true ======>右边
    /// </summary>
    bool panelAtRight = true;

    /// <summary>
    /// Slides the panel back to the right with a one-second move and a -360 degree spin; does
    /// nothing if the panel is already there.
    /// </summary>
    public void temporary()
    {
        if (!panelAtRight)
        {
            Flexible.transform.DOMove(Pos[1].transform.position, 1F);
            Flexible1.transform.DORotate(new Vector3(0, 0, -360), 1, 
                                           RotateMode
                                         .LocalAxisAdd);
            int_s = 0;
            panelAtRight = true;
        }
    }
    // Use this for initialization
    void Start()
    {
            // Places the panel instantly, without a tween, and sets panelAtRight to agree with
            // int_s.
            if (int_s > 0)
        {
            Flexible.transform.position = Pos[0].transform.position;
            panelAtRight = false;
        }
        else
        {
            Flexible.transform.position = Pos[1].transform.position;
            panelAtRight = true;
        }
        FlexibleButton.onClick.AddListener(delegate ()
        {
            // The button stays disabled for one second, the length of the tweens, so a press
            // cannot start a second move mid-slide.
            FlexibleButton.enabled = false;            
            if (panelAtRight)
            {
                // When MinorCheckpointRecord1 is "3" the panel is held on the right: the press
                // replays the rightward move and spin instead of sliding left.
                if (MainUIManager.MinorCheckpointRecord1 == "3")
                {
                    Flexible.transform.DOMove(Pos[1].transform.position, 1F);
                    Flexible1.transform.DORotate(new Vector3(0, 0, -360), 1,
                                                   RotateMode
                                                 .LocalAxisAdd);
                    int_s = 0;
                    panelAtRight = true;
                }
                else
                {
                    Flexible.transform.DOMove(Pos[0].transform.position, 1F);
                    int_s = 1;
                    Flexible1.transform.DORotate(new Vector3(0, 0, 360), 1,
                                                 RotateMode
                                               .LocalAxisAdd);

                    panelAtRight = false;
                }
                
            }
            else
            {
                Flexible.transform.DOMove(Pos[1].transform.position, 1F);
                Flexible1.transform.DORotate(new Vector3(0, 0, -360), 1,  
                                               RotateMode
                                             .LocalAxisAdd);
                int_s = 0;
                panelAtRight = true;
            }
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() => {
                FlexibleButton.enabled = true;
            }, 1f));
        });
       
       // Stored before the Animator calls below, which go through these static fields. The Restart
       // handler and the next-level check also read them there.
       GameManager.restartButton= Restart.gameObject;
       GameManager.nextLevelButton = TheNextLevel.gameObject;


        GameManager.restartButton.GetComponent<Animator>().Play("State");

        GameManager.nextLevelButton.GetComponent<Animator>().Play("State");

        // Applies the saved flags: 0 dB for on and -100 dB for off, with music on BGMMusic and
        // sound effects on BGMMixer. These are the same values OnValue in IntegratedPeripherals
        // writes.
        if (_playerCache._playerData.isMusic)
        {
            
            _gameManager.BGMMusic.SetFloat("VolumeMaster", 0);
        }
        else
        {
            _gameManager.BGMMusic.SetFloat("VolumeMaster", -100);
        }

        if (_playerCache._playerData.isSoundEffect)
        {
            _gameManager.BGMMixer.SetFloat("VolumeMaster", 0);
        }
        else
        {
            _gameManager.BGMMixer.SetFloat("VolumeMaster", -100);
        }

        Music.onClick.AddListener(delegate () {

            // Toggles the sound-effect flag and BGMMixer volume, saves the profile, and swaps the
            // button picture to match the new state.
            if (_playerCache._playerData.isSoundEffect)
            {
                _playerCache._playerData.isSoundEffect = false;
                _playerCore.saveProfile();

                Music.GetComponent<Image>().sprite = ChangeToSprite((Texture2D)Resources.Load("picture/player/000017"));
                _gameManager.BGMMixer.SetFloat("VolumeMaster", -100);
            }
            else
            {
                _playerCache._playerData.isSoundEffect = true;
                _playerCore.saveProfile();

                Music.GetComponent<Image>().sprite = ChangeToSprite((Texture2D)Resources.Load("picture/player/000016"));
                _gameManager.BGMMixer.SetFloat("VolumeMaster", 0);
            }
        });

        ChooseClose.onClick.AddListener(delegate () {
            // Destroys the current level's objects before the selection alerts open.
            // SelectLargeCheckpoint is shown first. ChooseLevels1 follows when
            // LargeCheckpointRecord is "-1", and ChooseLevels otherwise, both with the same param.
            _gameManager.UIMain.LevelObj.GetComponent<LevelManager>().level.GetComponent<ToDelete>().DestroyObj();

            Hashtable param = new Hashtable();
            param.Add("text", "111");
            _maskLayer.ShowOnlyAlert(kAlertTypes.SelectLargeCheckpoint, param);
            if (MainUIManager.LargeCheckpointRecord == "-1")
            {
                _maskLayer.ShowOnlyAlert(kAlertTypes.ChooseLevels1, param);
            }
            else
            {
                _maskLayer.ShowOnlyAlert(kAlertTypes.ChooseLevels, param);
            }
        });

        TheNextLevel.onClick.AddListener(delegate () {
            //判断是否有下一关游戏 
            //获取末端游戏关卡对应图片
                if (GameManager.nextLevelButton.gameObject.GetComponent<Image>().sprite == _gameManager.spS[1])
                {
                    _maskLayer.ShowOnlyAlert(kAlertTypes.promptDialogBox, null);
                }

        });

        Turntable.onClick.AddListener(delegate ()
        {
			_maskLayer.ShowOnlyAlert(kAlertTypes.TheLuckyRoller, null);
        });

        Restart.onClick.AddListener(delegate ()
        {
            // Presses are ignored until GameManager.Restartbool is set.
            if (GameManager.Restartbool)
            {

             
                // hintStage becomes 2 only if the first hint image is hidden at the moment of
                // restart.
                if (!GameManager.images1[0].activeSelf)
                {
                    GameManager.hintStage = 2;
                }
                GameManager.images1[2].SetActive(false);
                GameManager.secondsSinceRelease = 1;

                GameManager.restartButton.GetComponent<Animator>().SetBool("bool1", false);
                GameManager.restartButton.GetComponent<Animator>().SetBool("bool2", true);

                //计数器
				Hashtable param = new Hashtable();		
				GameManager.nextLevelMayBlink = true;


				// A restart while layDown is disabled counts as a failed try. When the first
				// control sits under an object named 49, it also increments Map16.
				if (!GameManager.layDown.enabled)
				{
					GameManager.failedTries++;

					if (GameManager.control[0].transform.parent.name == "49")
					{
						GameManager.Map16++;
					}
				}


				// level_restart keeps counting across restarts. Counts 1 to 3 request no ad; from
				// the fourth restart on, each one requests a level_restart ad.
				GameManager.level_restart++;
				if(GameManager.level_restart>3)
                {
					LorbetraSdkUtil.GetInstance().CreateAd("level_restart", null);
				}

				// type1 true is added here, unlike the notification PassBBounced posts with the
				// same type.
				param.Add("type", (int)KmaskButton.kHandPicture);
				param.Add("type1", true);
				define.PostNotification(kNotificationKeys.TheInterfaceConversion, param);
			}
        });
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
