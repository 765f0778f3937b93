/*
 * Wires a skip-level prompt. Cancel clears the set alert. Play requests an ad first and, when the
 * next-level button shows spS[1] and a rewarded video is available, shows the video. It then
 * switches that button's animator, resets the fail and reward counters, and rewinds the checkpoint
 * record. Labels and two alternative texts are chosen by language.
 */
using UnityEngine;
using UnityEngine.UI;

public class promptDialogBox : UIAlertLayer
{
    public Button cancel;
    public Button play;

    public Text[] text;

    private void Start()
    {
        cancel.onClick.AddListener(delegate () {
            _maskLayer.CleanAlert(kAlertTypes.set);
        });


        play.onClick.AddListener(delegate ()
        {
            // Runs on every tap, before the sprite and availability checks.
            LorbetraSdkUtil.GetInstance().CreateAd("level_skip");
            if (GameManager.nextLevelButton.gameObject.GetComponent<Image>().sprite == _gameManager.spS[1])
            {
                // When no rewarded video is available, nothing beyond the ad request happens.
                bool isLoaded = IronSource.Agent.isRewardedVideoAvailable();
                if (isLoaded)
                {
                    IronSource.Agent.showRewardedVideo();
                    // These steps run as soon as showRewardedVideo is called, without waiting on
                    // any result from the video.
                    GameManager.nextLevelButton.GetComponent<Animator>().SetBool("bool1", false);
                    GameManager.nextLevelButton.GetComponent<Animator>().SetBool("bool2", true);
                    GameManager.failedTries = 0;
                    GameManager.RewardJudgment = 0;

                    // Only the last minor checkpoint of each large checkpoint is rewound, with the
                    // same pairs as the level-complete dialog. For example, "1" with "61" stores
                    // "60". Any other level keeps its record.
                    if (MainUIManager.LargeCheckpointRecord == "1")
                    {
                        if (MainUIManager.LargeCheckpointRecord == "1" && _playerCache._playerData.MinorCheckpointRecordName == "61")
                        {
                            MainUIManager.MinorCheckpointRecord1 = "60";
                            _maskLayer.ShowOnlyAlert(kAlertTypes.SelectLargeCheckpoint);
                            _maskLayer.ShowOnlyAlert(kAlertTypes.ChooseLevels);
                        }
                    }
                    else if (MainUIManager.LargeCheckpointRecord == "2")
                    {
                        if (MainUIManager.LargeCheckpointRecord == "2" && _playerCache._playerData.MinorCheckpointRecordName == "41")
                        {
                            MainUIManager.MinorCheckpointRecord2 = "40";
                            _maskLayer.ShowOnlyAlert(kAlertTypes.SelectLargeCheckpoint);
                            _maskLayer.ShowOnlyAlert(kAlertTypes.ChooseLevels);
                        }
                    }
                    else if (MainUIManager.LargeCheckpointRecord == "-1")
                    {
                        if (MainUIManager.LargeCheckpointRecord == "-1" && _playerCache._playerData.MinorCheckpointRecordName == "11")
                        {
                            MainUIManager.MinorCheckpointRecord_1 = "10";
                            _maskLayer.ShowOnlyAlert(kAlertTypes.SelectLargeCheckpoint);
                            _maskLayer.ShowOnlyAlert(kAlertTypes.ChooseLevels1);
                        }
                    }
                }
                else
                {

                }
            }
        });

        // text needs four entries. text[2] and text[3] are alternatives, and only one is shown per
        // language.
        if (define.isChineseVersion)
        {
            text[0].text = "免费";
            text[1].text = "取消";
            text[2].gameObject.SetActive(false);
            text[3].gameObject.SetActive(true);

        }
        else
        {
            text[0].text = "FREE";
            text[1].text = "cancel";
            text[2].gameObject.SetActive(true);
            text[3].gameObject.SetActive(false);
        }
    }






    // Update is called once per frame
    void Update()
    {

    }

}
