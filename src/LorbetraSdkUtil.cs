/*
 * Singleton bridge to the Android activity: each call gets the current activity through
 * com.unity3d.player.UnityPlayer and invokes a Java method to show an ad, ask whether an ad is
 * ready, or log an analytics event. CreateAd passes this object's name and "OnAdCallback" as the
 * reply target, and OnAdCallback runs the callback stored for that ad position. Java-side
 * exceptions are logged and not rethrown.
 */
using UnityEngine;
using System.Diagnostics;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
public class LorbetraSdkUtil : MonoBehaviour
{
    public const string CALLBACK_OBJ = "LorbetraSdkUtil";
    private static LorbetraSdkUtil instance;
    private Dictionary<string, Action<bool>> callbackMap = new Dictionary<string, Action<bool>>();
    /// <summary>
    /// AddComponent runs Awake at once, which sets instance, so the new component is what gets
    /// returned.
    /// </summary>
    public static LorbetraSdkUtil GetInstance()
    {
        if (LorbetraSdkUtil.instance == null)
        {
            new GameObject(CALLBACK_OBJ).AddComponent<LorbetraSdkUtil>();
        }
        return instance;
    }
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        LorbetraSdkUtil.instance = this;
    }
    /// <summary>
    /// Clearing instance lets the next GetInstance build a fresh object.
    /// </summary>
    void OnDestroy()
    {
        LorbetraSdkUtil.instance = null;
    }
    //判断是否播放完成
    public void OnAdCallback(string positionAdResult)
    {
        // Expects "position|flag", and a missing flag counts as "0". The callback gets true only
        // for flag "0": "reward|0" and "reward" give true, "reward|1" gives false. Positions with
        // no entry or a null callback are ignored.
        string[] data = positionAdResult.Split('|');
        string adPositionName = data[0];
        string isReward = data.Length > 1 ? data[1] : "0";
        if (callbackMap.ContainsKey(adPositionName) && callbackMap[adPositionName] != null)
        {
            callbackMap[adPositionName](isReward == "0");
        }
    }
    public void CreateAd(string adPostionName, Action<bool> callback = null)
    {
        try
        {
                // Storing by position means a later call for the same position replaces the
                // earlier callback, and the entry stays after it fires.
                callbackMap[adPostionName] = callback;
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    jo.Call("unityShowAd", adPostionName, CALLBACK_OBJ, "OnAdCallback");//播放完成触发  
                }

        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("Unity-ShowAD:" + e);
        }
    }
    public bool IsEnabledAd(string adPostionName)
    {
        // Stays false if the Java call throws, for example outside an Android player.
        bool enaleld = false;
        try
        {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    enaleld = jo.Call<bool>("unityIsEnabledAd", adPostionName);//广告是否加载成功
                }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("Unity-IsEnabledAd:" + e);
        }
        return enaleld;
    }
    public void LogEvent(string key, string value = "")
    {
        try
        {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    jo.Call("unityLogEvent", key, value);
                }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("Unity-LogEvent:" + e);
        }
    }
    public void LogEvent(string key, Dictionary<string, string> dic)
    {

        try
        {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    // Values are copied into a map object obtained from the activity, then passed
                    // to unityLogEvent in place of a string.
                    AndroidJavaObject javaMap = jo.Call<AndroidJavaObject>("unityLogEventMap");
                    foreach (KeyValuePair<string, string> kv in dic)
                    {
                        javaMap.Call("put", kv.Key, kv.Value);
                    }
                    jo.Call("unityLogEvent", key, javaMap);
                }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("Unity-LogEvent:" + e);
        }
    }
}
