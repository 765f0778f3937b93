/*
 * Checks how levels load, reload and advance: through the TheInterfaceConversion notification, the
 * GameOver, PassBBounced and BeClearedByTheCustoms buttons, MainUIManager's chapter and level
 * choices, and scripts placed inside a level. Each test starts the scene, usually runs two seconds
 * so the first level and its title settle, and then compares CurrentLevel, its name and the list
 * of open popups. A level held across a reload is compared with == null, because a destroyed Unity
 * object compares equal to null. Popups builds the three result popups with the buttons their
 * scripts read.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J4: loading, restarting and moving between levels; J5: the level title popup.</summary>
public class LevelFlowTests : World
{
    static void Popups(MaskLayer mask)
    {
        GameObject over = Host.Prefab(Scene.Obj("GameOver"));
        GameOver gameOver = over.AddComponent<GameOver>();
        gameOver._GameOverRetum = Scene.Button("Return", over.transform);
        gameOver._GameOverRefresh = Scene.Button("Refresh", over.transform);
        mask.UIGameOver = over;

        GameObject passed = Host.Prefab(Scene.Obj("PassBBounced"));
        PassBBounced pass = passed.AddComponent<PassBBounced>();
        pass._PassBBounced = Scene.Button("Again", passed.transform);
        pass._PassBTheNextLevel = Scene.Button("Next", passed.transform);
        mask.UIPassBounced = passed;

        GameObject customs = Host.Prefab(Scene.Obj("BeClearedByTheCustoms"));
        customs.AddComponent<BeClearedByTheCustoms>()._BeClearedByTheCustomsRefresh = Scene.Button("Refresh", customs.transform);
        mask.UIBeClearedByTheCustoms = customs;
    }

    /// <summary>
    /// Builds the notification parameter: "type" carries a KmaskButton value, and "type1" is added
    /// only when true, so a false type1 is sent as a missing key.
    /// </summary>
    static Hashtable Type(int type, bool type1)
    {
        Hashtable h = new Hashtable();
        h.Add("type", type);
        if (type1) h.Add("type1", true);
        return h;
    }

    [Fact]
    public void J4_RestartWithType1ReloadsTheLevelWithoutATitle()
    {
        Start();
        Host.Run(2);
        GameObject before = CurrentLevel();
        // kHandPicture with type1 destroys the level and loads level "1" again, with only set open
        // and no title popup.
        define.PostNotification(kNotificationKeys.TheInterfaceConversion, Type((int)KmaskButton.kHandPicture, true));
        Host.Run(1);
        Assert.True(before == null);
        Assert.Equal("1", CurrentLevel().name);
        Assert.Equal(new[] { kAlertTypes.set }, Popups());
    }

    [Fact]
    public void J4_PopupButtonsRestartGoOnOrOnlyClean()
    {
        Start(Popups);
        Host.Run(2);

        scene.mask.ShowAlert(kAlertTypes.GameOver);
        Host.Step();
        GameObject before = CurrentLevel();
        // GameOver's Refresh reloads the level and shows the title again, so set and ArticleLevel
        // are open afterwards.
        Tap(Popup<GameOver>()._GameOverRefresh);
        Host.Run(1);
        Assert.True(before == null);
        Assert.Equal(new[] { kAlertTypes.set, kAlertTypes.ArticleLevel }, Popups());

        scene.mask.ShowAlert(kAlertTypes.PassBounced);
        Host.Step();
        // PassBBounced's Next moves both the record and the loaded level to "2".
        Tap(Popup<PassBBounced>()._PassBTheNextLevel);
        Host.Step();
        Assert.Equal("2", MainUIManager.MinorCheckpointRecord1);
        Assert.Equal("2", CurrentLevel().name);

        // Three seconds lets level 2's title close, so an empty popup list afterwards comes from
        // the Refresh alone.
        Host.Run(3);
        scene.mask.ShowAlert(kAlertTypes.BeClearedByTheCustoms);
        Host.Step();
        before = CurrentLevel();
        // BeClearedByTheCustoms' Refresh closes every popup but keeps the current level, which is
        // still alive afterwards.
        Tap(Popup<BeClearedByTheCustoms>()._BeClearedByTheCustomsRefresh);
        Host.Step();
        Assert.Empty(Popups());
        Assert.True(before != null);
    }

    [Fact]
    public void J4_ChapterChoiceNeedsAnOpenChapterAndLevelChoiceLoadsIt()
    {
        Start();
        MainUIManager ui = scene.mainUI;
        // MinorLevel("2") leaves LargeCheckpointRecord at "1". "-1" is taken, and the main
        // interface stays shown while the level view stays hidden. MinorLevelGame("3") then loads
        // level 3, and SwitchingCARDSCommon moves on to level 4.
        ui.MinorLevel("2");
        Assert.Equal("1", MainUIManager.LargeCheckpointRecord);
        ui.MinorLevel("-1");
        Host.Step();
        Assert.Equal("-1", MainUIManager.LargeCheckpointRecord);
        Assert.True(ui.MainInterfaceObj.activeSelf);
        Assert.False(ui.LevelObj.activeSelf);
        ui.MinorLevelGame("3");
        Host.Step();
        Assert.Equal("3", CurrentLevel().name);
        define.PostNotification(kNotificationKeys.SwitchingCARDSCommon);
        Host.Step();
        Assert.Equal("4", CurrentLevel().name);

        // In chapter 1, MinorLevelGame also shows the level view as well as loading the level.
        MainUIManager.LargeCheckpointRecord = "1";
        ui.MinorLevelGame("2");
        Host.Step();
        Assert.True(ui.LevelObj.activeSelf);
        Assert.Equal("2", CurrentLevel().name);

        // OpenLargePass writes level 2's lock from level 1's stars: 5 stars give lock 0 and 0
        // stars give lock 1.
        Query("UPDATE level SET star=5 WHERE name=1");
        ui.OpenLargePass();
        Assert.Equal("0", Cell("SELECT lock FROM level WHERE name=2"));
        Query("UPDATE level SET star=0 WHERE name=1");
        ui.OpenLargePass();
        Assert.Equal("1", Cell("SELECT lock FROM level WHERE name=2"));

        // GenerateChoose runs without a check; QuitGame sets quitRequested.
        ui.GenerateChoose();
        ui.QuitGame();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void J4_LevelScriptsRestartTheTryAndCountIt()
    {
        Start();
        Host.Run(2);
        GameObject level = CurrentLevel();
        // Judge is built inactive and activated only after obj is filled, so its script starts
        // with both children in place. One frame later, Quit is hidden and Pause is shown.
        GameObject judge = Scene.Obj("Judge", level.transform);
        judge.SetActive(false);
        LevelToJudge toJudge = judge.AddComponent<LevelToJudge>();
        toJudge.obj = new[] { Scene.Obj("Quit", judge.transform), Scene.Obj("Pause", judge.transform) };
        judge.SetActive(true);
        GameObject button = Scene.Obj("Retry", level.transform, typeof(buttonWay));
        Host.Step();
        Assert.False(toJudge.obj[0].activeSelf);
        Assert.True(toJudge.obj[1].activeSelf);

        GameManager.failedTries = 0;
        // buttonWay.way destroys the level and reloads it without a title, counting one failed try
        // (0 to 1).
        button.GetComponent<buttonWay>().way();
        Host.Step();
        Assert.True(level == null);
        Assert.Equal(1, GameManager.failedTries);
        Assert.Equal(new[] { kAlertTypes.set }, Popups());

        level = CurrentLevel();
        // lightning is set up the same way with an empty lightningObj; its way also counts a try,
        // taking failedTries to 2.
        GameObject lights = Scene.Obj("Lights", level.transform);
        lights.SetActive(false);
        lights.AddComponent<lightning>().lightningObj = new GameObject[0];
        lights.SetActive(true);
        Host.Step();
        lights.GetComponent<lightning>().way();
        Host.Step();
        Assert.Equal(2, GameManager.failedTries);
        level = CurrentLevel();
        // Christmas.way stops the Animator by setting its speed to 0. way2 destroys the level, and
        // the reload shows the title popup.
        GameObject snow = Scene.Obj("Snow", level.transform, typeof(Christmas), typeof(Animator));
        snow.GetComponent<Christmas>().way();
        Assert.Equal(0, snow.GetComponent<Animator>().speed);
        snow.GetComponent<Christmas>().way2();
        Host.Step();
        Assert.True(level == null);
        Assert.Contains(kAlertTypes.ArticleLevel, Popups());
    }

    [Fact]
    public void J5_TitleShowsTheLevelInEitherLanguageAndCleansUp()
    {
        // The language is set before Start, so the title is built in Chinese. Both Article labels
        // show the level 1 text, and the title is closed after two seconds.
        Application.systemLanguage = SystemLanguage.Chinese;
        Start();
        ArticleLevel title = Popup<ArticleLevel>();
        Assert.Equal("第1关", title.Article[0].text);
        Assert.Equal("第1关", title.Article[1].text);
        Host.Run(2);
        Assert.Equal(new[] { kAlertTypes.set }, Popups());
    }

    [Fact]
    public void J5_TheLastLevelOfChapterTwoCountsTheMeatWasted()
    {
        // A profile at chapter 2, level 40, with 7 meat makes the title show the closing message
        // with the count 7 in place of a level name.
        SaveProfile(new SaveDataPlayer { LargeCheckpointRecordName = "2", MinorCheckpointRecordName = "40", TheAmountOfMeat = 7 });
        Start();
        ArticleLevel title = Popup<ArticleLevel>();
        Assert.Equal("Congratulations！Totally,You wasted 7 chunk.", title.Article[0].text);
        Assert.Equal(" There are more exciting later~", title.Article[1].text);
    }
}
