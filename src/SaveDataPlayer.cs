/*
 * Holds the player's saved settings and progress as a serializable class of public fields. Each
 * field starts at the value a fresh player gets. PlayerCache keeps one instance of it in
 * _playerData.
 */
using UnityEngine;

[System.Serializable]
public class SaveDataPlayer
{
    public string version = "1.0";

    public string userId = string.Empty;

    public string account = string.Empty;

    public string password = string.Empty;

    /// <summary>
    /// 音乐
    /// </summary>
    public bool isMusic = true;

    /// <summary>
    /// 音效
    /// </summary>
    public bool isSoundEffect = true;

    /// <summary>
    /// 确认是不是第一次登陆游戏
    /// </summary>
    public bool isNewGame;

    /// <summary>
    /// 本地存储大编纂的名字
    /// </summary>
    public string LargeCheckpointRecordName = "1";

    /// <summary>
    /// 本地存储小编纂的名字
    /// </summary>
    public string MinorCheckpointRecordName = "1";

    public long TimeData = 1532608870856;

    /// <summary>
    /// The hand, person and meat counts are kept as strings, so callers must parse them before
    /// doing arithmetic.
    /// </summary>
    public string HandDataNumber = "0";


    public string PersonDataNumber = "0";


    public string MeatDataNumber = "0";

    public string HandDataNumber1 = "0";


    public string PersonDataNumber1 = "0";


    public string MeatDataNumber1 = "0";

    /// <summary>
    /// TimeData1 is an int, separate from the long TimeData above, and starts at 7200.
    /// </summary>
    public int TimeData1 = 7200;


    public int Checkgold;

    //記錄抽奖的条数
    public int TheAmountOfMeat;

    //可不可以抽奖
    public int WhetherCanDrawALottery;

    /// <summary>
    /// This is stored as an int despite the Bool suffix, and it starts at 1.
    /// </summary>
    public int SelectLargeCheckpointBool = 1;

    //查看抽卡券次数
    public int LookAtTheNumberOfRaffleTickets;

}
