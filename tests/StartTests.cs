/*
 * Tests game start-up and the home page through World, whose Start builds the scene and plays one
 * second. The tests then read the profile file, the database, static MainUIManager fields, the
 * open popups and the audio mixers. The later-start and language tests seed the profile or system
 * language before calling Start, because start-up reads them only once.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J1: the game starts; J3: the home page.</summary>
public class StartTests : World
{
    [Fact]
    public void J1_FirstStartCreatesProfileAndDatabaseAndLoadsLevelOne()
    {
        // The asserted scale factor of 2 depends on this 540 by 960 screen.
        Screen.width = 540; Screen.height = 960;
        Start();

        Assert.False(Saved().isNewGame);
        Assert.Equal(7200, Saved().TimeData1);
        Assert.True(File.Exists(Path.Combine(dataPath, "test3.db")));
        Assert.Equal("1", Cell("SELECT lock FROM minorlevel WHERE level=1 and majorhurdles=1"));
        Assert.Equal("1", MainUIManager.LargeCheckpointRecord);
        Assert.Equal("1", CurrentLevel().name);
        // The popups are compared in order: set, then ArticleLevel.
        Assert.Equal(new[] { kAlertTypes.set, kAlertTypes.ArticleLevel }, Popups());
        Assert.False(define.isChineseVersion);
        Assert.Equal(0, Volume(scene.gameManager.BGMMixer));
        Assert.Equal(0, Volume(scene.gameManager.BGMMusic));
        Assert.Equal(2f, define._scaleFactor);
        Assert.Same(Camera.main, scene.gameManager.mainCamera);

        // Banner attempts log errors starting with "Error: Unity-", which World's Dispose ignores;
        // more of them after 30 seconds shows that banners keep being requested.
        int banners = Debug.Messages.Count(m => m.StartsWith("Error: Unity-ShowAD"));
        Host.Run(30);
        Assert.True(Debug.Messages.Count(m => m.StartsWith("Error: Unity-ShowAD")) > banners);
    }

    [Fact]
    public void J1_LaterStartResumesTheSavedChapterClampedAndItsSettings()
    {
        // Minor record "45" is clamped to "40" for chapter 2, and the clamped value is written
        // back to the profile. With isMusic off, BGMMusic drops to -100 while BGMMixer stays at 0.
        SaveProfile(new SaveDataPlayer { LargeCheckpointRecordName = "2", MinorCheckpointRecordName = "45", isMusic = false });
        Application.systemLanguage = SystemLanguage.ChineseSimplified;
        Start();

        Assert.Equal("2", MainUIManager.LargeCheckpointRecord);
        Assert.Equal("40", MainUIManager.MinorCheckpointRecord2);
        Assert.Equal("40", Saved().MinorCheckpointRecordName);
        Assert.Equal("40", CurrentLevel().name);
        Assert.True(define.isChineseVersion);
        Assert.Equal(-100, Volume(scene.gameManager.BGMMusic));
        Assert.Equal(0, Volume(scene.gameManager.BGMMixer));
    }

    [Fact]
    public void J3_HomePageShowsTheTutorialImagesInTurnAndTheStartButtonSkipsAhead()
    {
        Start();
        HomePage home = scene.homePage;
        // The English start uses imagesSpriteY, with every image hidden until about 0.6 seconds
        // pass.
        for (int i = 0; i < 5; i++) Assert.Same(home.imagesSpriteY[i], home.imagess[i].GetComponent<Image>().sprite);
        Assert.False(home.imagess[0].activeSelf);
        Host.Run(0.6f);
        Assert.True(home.imagess[0].activeSelf);
        Assert.False(home.imagess[1].activeSelf);

        // Tapping start shows the next image at once; after 4.5 more seconds the count reaches 4.
        Tap(home.startGame);
        Assert.True(home.imagess[1].activeSelf);
        Assert.Equal(2, MainUIManager.homeImagesShown);
        Host.Run(4.5f);
        Assert.True(home.imagess[2].activeSelf && home.imagess[3].activeSelf);
        Assert.Equal(4, MainUIManager.homeImagesShown);

        GameObject shown = CurrentLevel();
        // Tapping again replaces the current level, opens ArticleLevel and hides imageOBJ.
        Tap(home.startGame);
        Host.Run(1);
        Assert.True(shown == null);
        Assert.Contains(kAlertTypes.ArticleLevel, Popups());
        Assert.False(scene.levelManager.imageOBJ.activeSelf);
    }

    [Fact]
    public void J3_HomePageUsesTheChineseImagesInChinese()
    {
        Application.systemLanguage = SystemLanguage.Chinese;
        Start();
        for (int i = 0; i < 5; i++) Assert.Same(scene.homePage.imagesSpriteZ[i], scene.homePage.imagess[i].GetComponent<Image>().sprite);
        Assert.Same(scene.levelManager.imagesSpriteZ[0], scene.levelManager.imageOBJ.transform.GetChild(0).GetComponent<Image>().sprite);
    }
}
