/*
 * Drives the level-complete dialog. Start shows the Texture2D passed in Param["sprite"] on the
 * first two images and requests an ad. It then wires two buttons. Next level either rewinds the
 * minor-checkpoint record and opens checkpoint selection, or posts a switch to the Level
 * interface. Share sends GameManager.texture2D under a fresh GUID name.
 */
using System;
using System.Collections;
using UnityEngine;
using AudioSoundSystem;
using UnityEngine.UI;
using ProjLoader;

public class ScreenShot : UIAlertLayer
{

    public Image[] obj;
    public Button ScreenShotOBj;
    public Button TheNextLevel;
    // Start is called before the first frame update
    void Start()
    {
        // Param must hold a Texture2D under "sprite", or the cast throws.
        obj[0].sprite = ChangeToSprite((Texture2D)Param["sprite"]);
        obj[1].sprite = ChangeToSprite((Texture2D)Param["sprite"]);
        LorbetraSdkUtil.GetInstance().CreateAd("level_complete");
        TheNextLevel.onClick.AddListener(delegate () {

            // These are the only three record pairs that take the rewind path. For example, a
            // large record of "2" with minor name "41" stores "40" and opens
            // SelectLargeCheckpoint, then ChooseLevels.
            if (MainUIManager.LargeCheckpointRecord == "-1" && _playerCache._playerData.MinorCheckpointRecordName == "11")
            {
                MainUIManager.MinorCheckpointRecord_1 = "10";
                _maskLayer.ShowOnlyAlert(kAlertTypes.SelectLargeCheckpoint);
                _maskLayer.ShowOnlyAlert(kAlertTypes.ChooseLevels1);
            }
            else if (MainUIManager.LargeCheckpointRecord == "2" && _playerCache._playerData.MinorCheckpointRecordName == "41")
            {
                MainUIManager.MinorCheckpointRecord2 = "40";
                _maskLayer.ShowOnlyAlert(kAlertTypes.SelectLargeCheckpoint);
                _maskLayer.ShowOnlyAlert(kAlertTypes.ChooseLevels);
            }
            else if (MainUIManager.LargeCheckpointRecord == "1" && _playerCache._playerData.MinorCheckpointRecordName == "61")
            {
                MainUIManager.MinorCheckpointRecord1 = "60";
                _maskLayer.ShowOnlyAlert(kAlertTypes.SelectLargeCheckpoint);
                _maskLayer.ShowOnlyAlert(kAlertTypes.ChooseLevels);
            }
            else {
                // Any other pair resets MouthMove.savedPosition before posting the switch to
                // Level.
                MouthMove.savedPosition = new Vector3(0, -2.23f, 100);
                Hashtable ht = new Hashtable();
                ht.Add("type", (int)kManagements.Level);
                PostNotification(kNotificationKeys.TheInterfaceConversion, ht);
            }
        });

        ScreenShotOBj.onClick.AddListener(delegate() {
            // The name is regenerated on every tap, so each shared image gets a new name.
            GameManager.texture2DName = Guid.NewGuid().ToString();
            OnShareNative(GameManager.texture2D,GameManager.texture2DName);
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
