/*
 * Offers to unlock a locked handbook entry by watching a rewarded video. Play shows the video when
 * one is ready, then marks the entry unlocked in the database and swaps this alert for MapBounced
 * with the same parameters. Cancel just closes the alert.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MapBouncedT : UIAlertLayer
{
	public Button cancel;
	public Button play;
	public Text[] text;	
	// Use this for initialization
	void Start ()
	{
		//增加点击事件
		cancel.onClick.AddListener(delegate() {
			_maskLayer.RemoveOnlyAlert(kAlertTypes.MapBouncedT);
		});
		//增加点击事件
		play.onClick.AddListener(delegate () {
            // When no video is ready the press does nothing and the alert stays open.
            bool rewardAvailable = IronSource.Agent.isRewardedVideoAvailable();
			if (rewardAvailable)
			{
				GameManager.RewardJudgment = -1;
                IronSource.Agent.showRewardedVideo();
				LorbetraSdkUtil.GetInstance().CreateAd("handbook_unlock", null);
				// After 0.1 seconds the handbook is closed and reopened so it is rebuilt, and the
				// row whose id is key 4 gets state 1. MapBounced then receives keys 0 to 4
				// unchanged. A key 4 that is not an integer skips the database update.
				StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
				{
					_maskLayer.RemoveOnlyAlert(kAlertTypes.IllustratedHandbook);
					_maskLayer.ShowOnlyAlert(kAlertTypes.IllustratedHandbook, null);
					dbAccess dbAccess = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
					dbAccess.OpenDB("test3.db");
					int id;
					if (int.TryParse((string)Param["4"], out id))
					{
						dbAccess.update("UPDATE illustratedHandbook SET state=1 WHERE id=" + id.ToString());
					}
					dbAccess.CloseDB();

					Hashtable param = new Hashtable();
					param.Add("0", Param["0"]);
					param.Add("1", Param["1"]);
					param.Add("2", Param["2"]);
					param.Add("3", Param["3"]);
					param.Add("4", Param["4"]);
					_maskLayer.ShowOnlyAlert(kAlertTypes.MapBounced, param);
					_maskLayer.RemoveOnlyAlert(kAlertTypes.MapBouncedT);
				}, 0.1f));
			}
		});

		// text needs at least four entries: two button labels, then two objects of which only one
		// is shown per language.
		if (define.isChineseVersion)//更改系统语言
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
    void Update ()
	{

    }
}
