/*
 * Keeps one background-music player alive across scene loads; a newly loaded player takes over
 * only when its MusicID differs from the one recorded in _gameManager. changeMusic loads a clip by
 * ID from Resources and plays it at full volume. slowStop and slowPlay fade the AudioSource volume
 * with DOTween, tracking one tween at a time.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;

/// <summary>
/// 背景音乐播放器类
/// </summary>
public class musicManager : define
{
    public static musicManager Instance = null;
    /// <summary>
    /// 自定义的背景音乐的名字
    /// </summary>
    public int MusicID = 0;

    /// <summary>
    /// Holds the fade in progress. cleanTween kills it before any new fade or track change, so two
    /// tweens never drive the volume at once.
    /// </summary>
    Tween tween;

    private void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        // A new scene's player replaces the persistent one only when the IDs differ. Example:
        // stored ID 1 and new player ID 2 destroys the old player and keeps the new one, while ID
        // 1 on both destroys the newcomer.
        if (Instance == null)//如果实例为空就获得对他自己的引用
        {
            //初始化
            _gameManager.MusicID = MusicID;
            Instance = this;
            DontDestroyOnLoad(transform.gameObject);
        }
        else
        {
            //如果游戏不是从新开始 并且播放的音乐的ID不等于上一次播放的ID
            if (_gameManager.MusicID != MusicID)
            {
                Destroy(Instance.gameObject);
                Instance = this;
                _gameManager.MusicID = MusicID;
                DontDestroyOnLoad(transform.gameObject);
            }
            else
            {
                //为了防止同一个对象被加载多遍
                Destroy(transform.gameObject);
            }
        }
    }
    /// <summary>
    /// 更改音乐
    /// </summary>
    /// <param name="id"></param>
    public void changeMusic(int id)
    {
        cleanTween();
        // Example: id 3 loads the Resources path Audios/Music/music_3. The volume is reset to 1
        // because an earlier fade may have left it at 0.
        string musicName = "Audios/Music/music_" + id;//得到背景音乐的路径

        _gameManager.MusicID = id;//设置现在播放的背景音乐ID
        MusicID = id;

        //为音乐播放器设置音乐片段
        gameObject.GetComponent<AudioSource>().clip = Resources.Load(musicName, typeof(AudioClip)) as AudioClip;
        //设置音量
        gameObject.GetComponent<AudioSource>().volume = 1;
        //进行音乐的播放
        gameObject.GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// 停止播放当前音乐
    /// </summary>
    public void stopMusic()
    {
        gameObject.GetComponent<AudioSource>().Pause();
    }
    /// <summary>
    /// 继续播放
    /// </summary>
    public void playMusic()
    {
        gameObject.GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// 缓慢停止播放
    /// </summary>
    public void slowStop()
    {
        cleanTween();
        // Fades the volume to 0 over 1 second without pausing the clip; slowPlay fades back to 1
        // but does not call Play.
        tween = DOTween.To(() => { return gameObject.GetComponent<AudioSource>().volume; }, x => { gameObject.GetComponent<AudioSource>().volume = x; }, 0, 1);

    }
    /// <summary>
    /// 缓慢开始播放
    /// </summary>
    public void slowPlay()
    {
        cleanTween();
        tween = DOTween.To(() => { return gameObject.GetComponent<AudioSource>().volume; }, x => { gameObject.GetComponent<AudioSource>().volume = x; }, 1, 1);
    }
    private void cleanTween()
    {
        if (tween != null)
        {
            // Kill(false) stops the tween without completing it, so the volume stays wherever the
            // fade had reached.
            tween.Kill(false);
            tween = null;
        }
    }
}
