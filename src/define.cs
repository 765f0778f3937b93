/*
 * Base class for the game's scripts. It gives them properties that look up GameManager.instance
 * and its parts on each use, so GameManager must be awake first. It also keeps a static
 * notification registry that every subclass shares for as long as the program runs. Alongside
 * these are static screen figures, a language flag set by ReadLanguage, Unix millisecond time
 * helpers, and helpers that capture a camera image and hand it to the Android activity for
 * sharing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 基础类: the base of the game's scripts. It reaches GameManager and its parts, passes
/// notifications, and holds the screen figures and small helpers that the scripts share.
/// </summary>
public class define : MonoBehaviour
{
    #region 管理器
    public GameManager _gameManager { get { return GameManager.instance; } }
    /// <summary>
    /// GetComponent runs on every access; the result is not cached.
    /// </summary>
    public PlayerCache _playerCache { get { return GameManager.instance.GetComponent<PlayerCache>(); } }
    public PlayerCore _playerCore { get { return GameManager.instance.playerCore; } }
    public MaskLayer _maskLayer { get { return GameManager.instance.maskLayer; } }
    #endregion

    #region 屏幕参数
    /// <summary>
    /// 1080×1920 is the reference size; the other figures stay at their defaults here until set
    /// elsewhere.
    /// </summary>
    public static Vector2 _screenSize = new Vector2(1080, 1920);
    public static Vector2 _realScreenSize;
    public static Vector2 _realScreenSizeCenter;
    public static Vector2 _scaledScreenSize;
    public static float _scaleFactor = 1;
    public static float _scaleFactorX = 1;
    public static float _scaleFactorY = 1;
    public static bool _isScreenConfigInited = false;
    #endregion

    #region 语言
    public static bool isChineseVersion;

    public static void ReadLanguage()
    {
        // True for any of the three Chinese system languages; it stays false until ReadLanguage is
        // called.
        isChineseVersion = Application.systemLanguage == SystemLanguage.Chinese
            || Application.systemLanguage == SystemLanguage.ChineseSimplified
            || Application.systemLanguage == SystemLanguage.ChineseTraditional;
    }
    #endregion

    #region 通知
    /// <summary>
    /// Each key holds a list of (owner, callback) pairs. Owners are compared to null with Unity's
    /// operator, so a destroyed owner counts as null.
    /// </summary>
    private static Dictionary<kNotificationKeys, List<KeyValuePair<UnityEngine.Object, CallBack<Hashtable>>>> notifications = new Dictionary<kNotificationKeys, List<KeyValuePair<UnityEngine.Object, CallBack<Hashtable>>>>();

    public static void RegistNotification(UnityEngine.Object owner, kNotificationKeys key, CallBack<Hashtable> callBack)
    {
        if (!notifications.ContainsKey(key))
        {
            notifications[key] = new List<KeyValuePair<UnityEngine.Object, CallBack<Hashtable>>>();
        }
        // Duplicates are kept, so registering the same owner twice means its callback runs twice
        // per post.
        notifications[key].Add(new KeyValuePair<UnityEngine.Object, CallBack<Hashtable>>(owner, callBack));
    }

    public static void PostNotification(kNotificationKeys key, Hashtable hash = null)
    {
        if (!notifications.ContainsKey(key))
        {
            return;
        }
        // Entries whose owner has been destroyed are dropped before any callback runs.
        notifications[key].RemoveAll(item => item.Key == null);
        // A snapshot is iterated, so a callback may register for this key without breaking the
        // loop; the new entry is only called on a later post.
        foreach (KeyValuePair<UnityEngine.Object, CallBack<Hashtable>> item in notifications[key].ToArray())
        {
            if (item.Key != null)
            {
                item.Value(hash);
            }
        }
    }
    #endregion

    #region 工具
    public static T ParseEnum<T>(string value)
    {
        // Enum.Parse is case-sensitive and throws ArgumentException for a name the enum lacks.
        return (T)Enum.Parse(typeof(T), value);
    }

    public static long getTimeStampByMilli()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    public static DateTime ConvertTimeStampToDateTime(long timeStamp)
    {
        // Reverses getTimeStampByMilli and gives a UTC DateTime.
        return DateTimeOffset.FromUnixTimeMilliseconds(timeStamp).UtcDateTime;
    }

    public Sprite ChangeToSprite(Texture2D texture)
    {
        // The sprite covers the whole texture and has a centred pivot.
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }

    public void RemoveAllChild(GameObject parent)
    {
        foreach (Transform child in parent.transform)
        {
            // Destroy takes effect at the end of the frame, so the children still exist for the
            // rest of this frame.
            Destroy(child.gameObject);
        }
    }

    public Color RandomColor1()
    {
        return new Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), 1);
    }

    public bool IsInView(Vector3 worldPos)
    {
        Vector3 screenPos = Camera.main.WorldToScreenPoint(worldPos);
        // Only x and y are tested, with edges counted as inside.
        return screenPos.x >= 0 && screenPos.x <= Screen.width && screenPos.y >= 0 && screenPos.y <= Screen.height;
    }
    #endregion

    #region 截图与分享
    public Texture2D CaptureImage(Camera camera, Rect rect)
    {
        RenderTexture rt = new RenderTexture((int)rect.width, (int)rect.height, 16);
        camera.targetTexture = rt;
        camera.Render();
        // ReadPixels reads from the active RenderTexture, so rt must be active here. A rect of (0,
        // 0, 1080, 1920) gives a 1080×1920 texture.
        RenderTexture.active = rt;
        Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        screenShot.ReadPixels(rect, 0, 0);
        screenShot.Apply();
        // Clearing the target and the active texture sends the camera's output back to the screen.
        camera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);
        return screenShot;
    }

    public void OnShareNative(Texture2D texture, string name)
    {
        string path = Path.Combine(Application.persistentDataPath, name + ".png");
        // The PNG is written first and overwrites any file of the same name, whether or not
        // sharing succeeds.
        File.WriteAllBytes(path, texture.EncodeToPNG());
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("unityShareImage", path);
            }
        }
        catch (Exception e)
        {
            // Without an Android activity the call throws, and the error is logged with the
            // "Unity-Share:" prefix.
            Debug.LogError("Unity-Share:" + e);
        }
    }
    #endregion
}
