/*
 * Builds the large-checkpoint selection screen in Start. It localizes two labels and tints the
 * music and sound icons from saved profile flags. It locks or unlocks the second checkpoint entry.
 * It then initialises the pager from MainUIManager.LargeCheckpointRecord and wires the toggle,
 * navigation and item buttons. The icon tint is both the display and the stored on/off state that
 * the toggles read back. The static TheRollingPages is the page index shared by the arrows and the
 * item buttons.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using FScrollPage;
using ProjLoader;

public class SelectLargeCheckpoint : UIAlertLayer
{
    /// <summary>
    /// Static page index that the arrow buttons and item clicks read; shared by every instance.
    /// </summary>
    public static int TheRollingPages;

    public FScrollPage.FScrollPage Drage;
    /// <summary>
    /// Static; must be assigned before any item in Conent is clicked, because the item handler
    /// reads its first child.
    /// </summary>
    public static GameObject UpdataImage;

    public Button TheLeftButton;
    /// <summary>
    /// Debounce flag: false for 0.4 s after a left press, so repeat taps are ignored.
    /// </summary>
    private bool TheLeftButtonBool;

    public GameObject Hint;

    public Button TheRightButton;
    private bool TheRightButtonBool;

    public Button GoBack;

    public Button Set;

    public Button IllustratedHandbook;

    /// <summary>
    /// Expects at least two entries: index 0 and index 1 receive the localized labels.
    /// </summary>
    public Text[] _text;

    public Button Music;
    public Button SoundEffect;

    // Start is called before the first frame update
    void Start()
    {
        if (define.isChineseVersion)
        {
            _text[0].text = "皮肤";
            _text[1].text = "图鉴";
        }
        else
        {
            _text[0].text = "Setup";
            _text[1].text = "Album";
        }
        if (_playerCache._playerData.isMusic)
        {
            Music.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1,1);
        }
        else
        {
            Music.transform.GetChild(0).GetComponent<Image>().color = new Color(0.7f, 0.7f, 0.7f, 1);
        }
        if (_playerCache._playerData.isSoundEffect)
        {
            SoundEffect.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
        else
        {
            SoundEffect.transform.GetChild(0).GetComponent<Image>().color = new Color(0.7f, 0.7f, 0.7f, 1);
        }

        // The entry unlocks only when the saved value exceeds 1. The tint loop runs from child 1
        // to childCount - 2, so child 0 and the last child keep their colour.
        if (_playerCache._playerData.SelectLargeCheckpointBool > 1)
        {
            this.transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).GetComponent<Button>().enabled = true;
            this.transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).Find("Image").gameObject.SetActive(false);
            this.transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).GetComponent<Image>().color = new Color(1, 1, 1, 1);
            for (int i = 1; i < this.transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).childCount - 1; i++)
            {
                this.transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).GetChild(i).GetComponent<Image>().color = new Color(1, 1, 1, 1);
            }
        }
        else
        {
            this.transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).Find("Image").gameObject.SetActive(true);
            this.transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).GetComponent<Button>().enabled = false;
            this.transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).GetComponent<Image>().color = new Color(0.5f,0.5f,0.5f,1);
            for (int i = 1; i < this.transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).childCount - 1; i++)
            {
                this.transform.Find("SelectLargeCheckpoint").GetChild(0).GetChild(1).GetChild(i).GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
            }
        }

        // The record must parse as an integer or this throws. For example, "1" gives pager index
        // 0.
        Drage.Init(int.Parse(MainUIManager.LargeCheckpointRecord) - 1);

        Music.onClick.AddListener(delegate () {
            // A red channel above 0.95 (white tint) means music is currently on. Toggling saves
            // the profile and sets the mixer's "VolumeMaster" to -100 dB or 0 dB.
            if (Music.transform.GetChild(0).GetComponent<Image>().color.r > 0.95f)
            {
                _playerCache._playerData.isMusic = false;
                _playerCore.saveProfile();
                Music.transform.GetChild(0).GetComponent<Image>().color = new Color(0.7f, 0.7f, 0.7f, 1);
                _gameManager.BGMMusic.SetFloat("VolumeMaster", -100);
            }
            else {
                _playerCache._playerData.isMusic = true;
                _playerCore.saveProfile();
                Music.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 1);
                _gameManager.BGMMusic.SetFloat("VolumeMaster", 0);
            }
        });
        // Same pattern as music, but it drives BGMMixer instead of BGMMusic.
        SoundEffect.onClick.AddListener(delegate ()
        {
            if (SoundEffect.transform.GetChild(0).GetComponent<Image>().color.r > 0.95f)
            {
                _playerCache._playerData.isSoundEffect = false;
                _playerCore.saveProfile();
                SoundEffect.transform.GetChild(0).GetComponent<Image>().color = new Color(0.7f, 0.7f, 0.7f, 1);
                _gameManager.BGMMixer.SetFloat("VolumeMaster", -100);
            }
            else
            {
                _playerCache._playerData.isSoundEffect = true;
                _playerCore.saveProfile();
                SoundEffect.transform.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 1);
                _gameManager.BGMMixer.SetFloat("VolumeMaster", 0);
            }
        });

        GoBack.onClick.AddListener(delegate () {
            MainUIManager.LargeCheckpointRecordFake = MainUIManager.LargeCheckpointRecord;
            Hashtable ht = new Hashtable();
            ht.Add("type", (int)kManagements.Level);
            PostNotification(kNotificationKeys.TheInterfaceConversion, ht);
        });

        TheLeftButtonBool = true;
        TheRightButtonBool = true;

        TheLeftButton.onClick.AddListener(delegate () {
            // Steps back by 2, only from a positive index and only when not debounced. Starting at
            // 1, this reaches -1.
            if (TheRollingPages > 0 && TheLeftButtonBool)
            {
                TheLeftButtonBool = false;
                TheRollingPages -= 2;
                Drage.MoveToItemID(TheRollingPages);
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate () {
                    TheLeftButtonBool = true;
                },0.4f));
            }
        });

        TheRightButton.onClick.AddListener(delegate () {
            // Moves to the current TheRollingPages without changing it, guarded by the child count
            // of "Conent" and a 0.4 s debounce.
            if (TheRollingPages < Drage.gameObject.transform.Find("Conent").childCount && TheRightButtonBool)
            {
                TheRightButtonBool = false;
                Drage.MoveToItemID(TheRollingPages );
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate () {
                    TheRightButtonBool = true;
                }, 0.4f));
            }

        });

        for (int i = 0; i < Drage.gameObject.transform.Find("Conent").childCount; i++)
        {
            Drage.gameObject.transform.Find("Conent").GetChild(i).GetComponent<Button>().onClick.AddListener(delegate () {
                // The click opens level choice only while the first child Text of UpdataImage is
                // enabled, and records the current page as the Fake record.
                if (UpdataImage.transform.GetChild(0).GetComponent<Text>().enabled)
                {
                    MainUIManager.LargeCheckpointRecordFake = TheRollingPages.ToString();

                    _maskLayer.ShowOnlyAlert(kAlertTypes.ChooseLevels);
                }
            });
        }

        Set.onClick.AddListener(delegate () {
            _maskLayer.ShowOnlyAlert(kAlertTypes.IntegratedPeripherals);

        });

        IllustratedHandbook.onClick.AddListener(delegate () {
            _maskLayer.ShowOnlyAlert(kAlertTypes.IllustratedHandbook);
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
