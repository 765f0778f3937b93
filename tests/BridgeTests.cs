/*
 * Checks the bridges between game code and platform services: the music player and its fades, the
 * music switch on the mixer, the screen capture, and the ad and analytics wrappers. Each test
 * calls the bridge and reads the state the host objects record, such as clip, volume, camera
 * renders, Debug.Messages and Umeng.Analytics.Calls.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

/// <summary>J27 sound, J28 screen capture, J29 the ad and analytics bridges.</summary>
public class BridgeTests : World
{
    /// <summary>
    /// MusicID is set while the object is inactive so it is in place when musicManager wakes, and
    /// one frame runs before the player is returned.
    /// </summary>
    static musicManager Player(int id)
    {
        GameObject go = Scene.Obj("Music " + id, null, typeof(AudioSource));
        go.SetActive(false);
        go.AddComponent<musicManager>().MusicID = id;
        go.SetActive(true);
        Host.Step();
        return go.GetComponent<musicManager>();
    }

    [Fact]
    public void J27_OneMusicPlayerChangesFadesAndStopsTheMusic()
    {
        Start();
        musicManager first = Player(1);
        Assert.Same(first, musicManager.Instance);
        // A second player with the same id is gone after the next frame, while one with a new id
        // replaces the first, becomes Instance and sets GameManager.MusicID to 2.
        musicManager same = Player(1);
        Host.Step();
        Assert.True(same == null);
        musicManager other = Player(2);
        Host.Step();
        Assert.True(first == null);
        Assert.Same(other, musicManager.Instance);
        Assert.Equal(2, scene.gameManager.MusicID);

        AudioSource source = other.GetComponent<AudioSource>();
        other.changeMusic(1);
        Assert.Equal("music_1", source.clip.name);
        Assert.True(source.isPlaying);
        Assert.Equal(1, scene.gameManager.MusicID);
        other.stopMusic();
        Assert.False(source.isPlaying);
        other.playMusic();
        Assert.True(source.isPlaying);
        // The fade takes about a second: volume is partway at 0.5 s and 0 at 1.1 s, and slowPlay
        // brings it back to 1 within 1.1 s.
        other.slowStop();
        Host.Run(0.5f);
        Assert.InRange(source.volume, 0.01f, 0.99f);
        Host.Run(0.6f);
        Assert.Equal(0, source.volume);
        other.slowPlay();
        Host.Run(1.1f);
        Assert.Equal(1, source.volume);

        scene.gameManager.MouseSelet();
        Assert.Same(scene.gameManager.cursorTexture, Cursor.texture);
        scene.gameManager.MouseNormal();
        Assert.Null(Cursor.texture);
    }

    [Fact]
    public void J27_TheMusicSwitchMutesTheMusicMixer()
    {
        Start();
        // Switching music off saves isMusic false and sets BGMMusic to -100 while BGMMixer stays
        // 0; the last line checks that a name differing from the exposed one only in case is
        // refused.
        scene.gameManager.volumemasters(false);
        Assert.False(Saved().isMusic);
        Assert.Equal(-100, Volume(scene.gameManager.BGMMusic));
        Assert.Equal(0, Volume(scene.gameManager.BGMMixer));
        scene.gameManager.volumemasters(true);
        Assert.True(Saved().isMusic);
        Assert.Equal(0, Volume(scene.gameManager.BGMMusic));
        Assert.False(new AudioMixer("VolumeMaster").SetFloat("volumemaster", -100));
    }

    [Fact]
    public void J28_ScreenShootHidesTheUiForTheShotAndShowsItAgain()
    {
        Start();
        Camera camera = scene.gameManager.mainCamera;
        // For the shot the UI and mask are hidden and the camera renders once with no target
        // texture; the UI is still hidden at 0.7 s and shown again by 0.9 s.
        scene.mainUI.ScreenShoot();
        Assert.False(scene.gameManager.MainUI.activeSelf);
        Assert.False(scene.mask.gameObject.activeSelf);
        Assert.Equal(1, camera.renders);
        Assert.Null(camera.targetTexture);
        Host.Run(0.7f);
        Assert.False(scene.gameManager.MainUI.activeSelf);
        Host.Run(0.2f);
        Assert.True(scene.gameManager.MainUI.activeSelf);
        Assert.True(scene.mask.gameObject.activeSelf);
    }

    [Fact]
    public void J29_AdBridgeRoutesCallbacksAndLogsTheMissingActivity()
    {
        LorbetraSdkUtil ads = LorbetraSdkUtil.GetInstance();
        var results = new List<bool>();
        // CreateAd logs a Unity-ShowAD error, yet its callback stays registered: "level_skip|0"
        // reports true, "level_skip|1" false, and an unrelated name adds nothing.
        ads.CreateAd("level_skip", ok => results.Add(ok));
        Assert.Contains(Debug.Messages, m => m.StartsWith("Error: Unity-ShowAD"));
        ads.OnAdCallback("level_skip|0");
        ads.OnAdCallback("level_skip|1");
        ads.OnAdCallback("banner_show|0");
        Assert.Equal(new[] { true, false }, results);

        Assert.False(ads.IsEnabledAd("level_skip"));
        ads.LogEvent("level", "1");
        ads.LogEvent("level", new Dictionary<string, string> { { "id", "1" } });
        Assert.Contains(Debug.Messages, m => m.StartsWith("Error: Unity-IsEnabledAd"));
        Assert.Equal(2, Debug.Messages.Count(m => m.StartsWith("Error: Unity-LogEvent")));
        Assert.Same(ads, LorbetraSdkUtil.GetInstance());
    }

    [Theory]
    [InlineData(TheirAlliesWay.Channel.AppIOS, "Start:YOUR_UMENG_APP_KEY_IOS,AppIOS")]
    [InlineData(TheirAlliesWay.Channel.TapTap, "Start:YOUR_UMENG_APP_KEY_ANDROID,TapTap")]
    public void J29_AnalyticsStartWithTheChannelsKeyAndFollowTheApp(TheirAlliesWay.Channel channel, string started)
    {
        GameObject go = Scene.Obj("Analytics");
        go.SetActive(false);
        go.AddComponent<TheirAlliesWay>().channel = channel;
        go.AddComponent<UmengManager>();
        go.SetActive(true);
        go.SendMessage("OnApplicationPause", true);
        go.SendMessage("OnApplicationPause", false);
        go.SendMessage("OnApplicationQuit");
        // The start call carries the channel's key and name, and pause, resume and quit map in
        // order to onPause, onResume and onKillProcess.
        Assert.Equal(new[] { started, "onPause", "onResume", "onKillProcess" }, Umeng.Analytics.Calls);
    }
}
