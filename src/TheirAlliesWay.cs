/*
 * Starts Umeng analytics once, when the object wakes, using an app key and the selected store
 * channel's name.
 */
using UnityEngine;


/// <summary>
///  接入对方渠道
///  版本：1.0
///  插件 ：友盟/Umeng,TalkingDataGA
/// </summary>
public class TheirAlliesWay : MonoBehaviour
{

    /// <summary>
    /// 我方平台
    /// </summary>
    public enum Channel
    {
        AppIOS,//AppStore
        GooglePlay,//谷歌
        TapTap,//tapptap
        Apus,//阿普强斯
        Mrice,//mrice
    }
    /// <summary>
    /// Set in the Inspector. Its numeric value indexes channelName, so the enum and the array must
    /// stay in the same order.
    /// </summary>
    public Channel channel = Channel.AppIOS;
    /// <summary>
    /// 渠道名字
    /// </summary>
    string[] channelName = { "AppIOS", "GooglePlay", "TapTap", "Apus", "Mrice" };

    //友盟ID
    string[] UmengID = { "YOUR_UMENG_APP_KEY_IOS", "YOUR_UMENG_APP_KEY_ANDROID" };

    //TalkDataID
    string[] TalkDataID = { "YOUR_TALKINGDATA_APP_ID_1", "YOUR_TALKINGDATA_APP_ID_2" };


    void Awake()
    {
        // AppIOS (value 0) uses the first key and every other channel uses the second. For
        // example, TapTap (2) sends UmengID[1] with channelName[2], "TapTap".
        Umeng.Analytics.StartWithAppKeyAndChannelId(channel == 0 ? UmengID[0] : UmengID[1], channelName[(int)channel]);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }



}
