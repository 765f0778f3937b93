/*
 * A component that owns one SaveDataPlayer instance. newGame clears its isNewGame flag and logs
 * that, and checkVersion compares the stored version string with "2.1".
 */
using UnityEngine;
using Newtonsoft.Json;

public class PlayerCache : define
{

    /// <summary>
    /// 版本号
    /// </summary>
    public static string VERSION = "1.0";

    /// <summary>
    /// 玩家数据
    /// </summary>
    public SaveDataPlayer _playerData = new SaveDataPlayer();

    void Awake()
    {
    }

    void Start()
    {
    }

    public void checkVersion()
    {
        if (_playerData.version.Equals("2.1"))
        {

        }
    }

    public void newGame()
    {

        _playerData.isNewGame = false;

        Debug.Log("新游戏");
    }




}
