/*
 * Reads the three prize groups, the publicmaterials rows of types 1, 2 and 3, once in Start and
 * keeps them. After every change it hands them and the buttons back to GameManager.TimeData1Way.
 * Each button changes the player's WhetherCanDrawALottery flag and saves the whole profile before
 * the refresh, so the refresh sees the new value. Closing only removes this alert.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 幸运转盘: the lucky roller popup. GameManager.TimeData1Way refreshes its three prizes and shows
/// which draw button the player has; btnStart spends a free draw, btnStart1 earns one with a
/// rewarded video until GameManager.rollerVideoLimit videos are watched.
/// </summary>
public class TheLuckyRoller : UIAlertLayer
{
    public GameObject btnStart;
    public GameObject btnStart1;
    public GameObject btnStartObj;
    public GameObject btnStartObj1;
    public Transform sp_turntable;
    public Button goBack;

    private ArrayList Al1, Al2, Al3;

    void Start()
    {
        dbAccess db = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
        db.OpenDB("test3.db");
        // The type is bound to @p0 by dbAccess.
        Al1 = db.SingleSelectWhere("SELECT * FROM publicmaterials WHERE type=@p0", 1);
        Al2 = db.SingleSelectWhere("SELECT * FROM publicmaterials WHERE type=@p0", 2);
        Al3 = db.SingleSelectWhere("SELECT * FROM publicmaterials WHERE type=@p0", 3);
        db.CloseDB();
        TurntableWay();

        btnStart.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            string[] prizes = { _playerCache._playerData.HandDataNumber1, _playerCache._playerData.MeatDataNumber1, _playerCache._playerData.PersonDataNumber1 };
            // The integer Random.Range excludes its upper bound, so the index is 0, 1 or 2.
            string prize = prizes[Random.Range(0, prizes.Length)];
            db.OpenDB("test3.db");
            // The text before the first '@' must be an integer id: "7@x" gives 7. int.Parse throws
            // on anything else.
            db.update("UPDATE publicmaterials SET activated=2 WHERE id=@p0", int.Parse(prize.Split('@')[0]));
            db.CloseDB();
            // Set to 0 after spending the free draw; the draw button is hidden next, before the
            // refresh.
            _playerCache._playerData.WhetherCanDrawALottery = 0;
            _playerCore.saveProfile();
            btnStart.SetActive(false);
            TurntableWay();
        });

        btnStart1.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            // With no video ready nothing happens: the count is not raised and nothing is saved.
            if (IronSource.Agent.isRewardedVideoAvailable())
            {
                IronSource.Agent.showRewardedVideo();
                // The count goes up when the video is shown, not when it has been watched.
                _playerCache._playerData.LookAtTheNumberOfRaffleTickets++;
                // With a limit of 3, the first two videos set the flag to 1; the third sets it to
                // -1 and the button is handed to TheIllEffectsOfAdvertisingWay.
                if (_playerCache._playerData.LookAtTheNumberOfRaffleTickets >= GameManager.rollerVideoLimit)
                {
                    _playerCache._playerData.WhetherCanDrawALottery = -1;
                    _playerCore.saveProfile();
                    TurntableWay();
                    _gameManager.TheIllEffectsOfAdvertisingWay(btnStart1.GetComponent<Button>(), btnStartObj1);
                }
                else
                {
                    _playerCache._playerData.WhetherCanDrawALottery = 1;
                    _playerCore.saveProfile();
                    TurntableWay();
                }
            }
        });

        goBack.onClick.AddListener(delegate ()
        {
            _maskLayer.RemoveOnlyAlert(kAlertTypes.TheLuckyRoller);
        });
    }

    void TurntableWay()
    {
        _gameManager.TimeData1Way(Al1, Al2, Al3, btnStart, btnStart1, btnStartObj, btnStartObj1, sp_turntable);
    }
}
