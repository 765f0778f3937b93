/*
 * Drives the in-level HUD (NewSetWay), the setWay panel, the screenshot popup and the skip-level
 * prompt with taps and simulated frames. It then checks HUD positions, saved profile flags,
 * database cells, the name of the loaded level and which popups are open. Popups registers the
 * prefabs on the mask. Settle passes Popups to Start and runs two seconds so the first level and
 * its title have settled. Shot and Prompt open their popup directly and return the live instance.
 * Each test writes static state, such as the MainUIManager records and GameManager counters, to
 * pick the branch a button takes.
 */
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J6 and J7 the in-level HUDs, J14 the screenshot popup, J15 the skip-level prompt.</summary>
public class InLevelPopupTests : World
{
    /// <summary>
    /// Adds the shared menu prefabs, then builds the prompt and setWay prefabs with the children
    /// and fields their scripts read. It is handed to Start, so the mask holds these prefabs before
    /// any alert is shown.
    /// </summary>
    static void Popups(MaskLayer mask)
    {
        MenuPopups.Add(mask);
        GameObject prompt = Host.Prefab(Scene.Obj("promptDialogBox"));
        promptDialogBox box = prompt.AddComponent<promptDialogBox>();
        box.cancel = Scene.Button("Cancel", prompt.transform);
        box.play = Scene.Button("Play", prompt.transform);
        // The prompt gets four labels; J15 asserts only text[0], which reads FREE.
        box.text = Enumerable.Range(0, 4).Select(i => Scene.Label("Text " + i, prompt.transform)).ToArray();
        mask.UIpromptDialogBox = prompt;

        // The setWay prefab is stored in mask.test, which is why J7 opens it by showing
        // kAlertTypes.test.
        GameObject hud = mask.test = Host.Prefab(Scene.Obj("setWay"));
        setWay set = hud.AddComponent<setWay>();
        set.Flexible = Scene.Obj("Flexible", hud.transform);
        set.UI_obj = new[] { Scene.Obj("Panel", hud.transform), Scene.Obj("Panel (1)", hud.transform) };
        set.Pos = new[] { Scene.Obj("In", hud.transform), Scene.Obj("Out", hud.transform) };
        // Moving In away from Out gives the two slide ends different positions; with both at the
        // origin, the position asserts could not tell Pos[0] from Pos[1].
        set.Pos[0].transform.localPosition = new Vector3(-2, 0, 0);
        set.FlexibleButton = Scene.Button("Open", hud.transform);
        set.Flexible_Button = Scene.Button("Close", hud.transform);
        set.TheNextLevel = Scene.Button("Next", hud.transform);
        set.Restart = Scene.Button("Restart", hud.transform);
        set.SelectLevel = Scene.Button("SelectLevel", hud.transform);
    }

    NewSetWay Hud() { return Popup<NewSetWay>(); }

    /// <summary>
    /// Two seconds lets the first level load and its title popup close, so a test starts with only
    /// the set alert open.
    /// </summary>
    void Settle() { Start(Popups); Host.Run(2); }

    [Fact]
    public void J6_HudSlidesSwitchesSoundAndOpensTheSelectScreens()
    {
        Settle();
        NewSetWay hud = Hud();
        // The HUD starts at Pos[1]. A tap disables the button, slides the HUD to Pos[0] over about
        // a second and enables the button again, and 1.1 seconds waits past that slide. A second
        // tap slides it back.
        Assert.Equal(hud.Pos[1].transform.position, hud.Flexible.transform.position);
        Tap(hud.FlexibleButton);
        Assert.False(hud.FlexibleButton.enabled);
        Host.Run(1.1f);
        Assert.Equal(hud.Pos[0].transform.position, hud.Flexible.transform.position);
        Assert.True(hud.FlexibleButton.enabled);
        Tap(hud.FlexibleButton);
        Host.Run(1.1f);
        Assert.Equal(hud.Pos[1].transform.position, hud.Flexible.transform.position);

        // With MinorCheckpointRecord1 set to "3", the same tap leaves the HUD at Pos[1], so
        // whether it slides depends on the current level record.
        MainUIManager.MinorCheckpointRecord1 = "3";
        Tap(hud.FlexibleButton);
        Host.Run(1.1f);
        Assert.Equal(hud.Pos[1].transform.position, hud.Flexible.transform.position);

        // Each Music tap flips the saved isSoundEffect flag and swaps the button sprite between
        // the two asserted names. While the flag is off, the BGMMixer volume reads -100.
        Tap(hud.Music);
        Assert.False(Saved().isSoundEffect);
        Assert.Equal("000017", hud.Music.GetComponent<Image>().sprite.name);
        Assert.Equal(-100, Volume(scene.gameManager.BGMMixer));
        Tap(hud.Music);
        Assert.True(Saved().isSoundEffect);
        Assert.Equal("000016", hud.Music.GetComponent<Image>().sprite.name);

        // The next-level button opens the prompt only once its sprite is spS[1]; with the starting
        // sprite, the tap opens nothing.
        Tap(hud.TheNextLevel);
        Host.Step();
        Assert.Null(Popup<promptDialogBox>());
        hud.TheNextLevel.GetComponent<Image>().sprite = scene.gameManager.spS[1];
        Tap(hud.TheNextLevel);
        Host.Step();
        Assert.NotNull(Popup<promptDialogBox>());

        // ChooseClose destroys the current level and opens both the chapter select and the level
        // select; the level object compares equal to null once it is destroyed.
        GameObject level = CurrentLevel();
        Tap(hud.ChooseClose);
        Host.Step();
        Assert.True(level == null);
        Assert.NotNull(Popup<SelectLargeCheckpoint>());
        Assert.NotNull(Popup<ChooseLevels>());

        // With LargeCheckpointRecord "-1", ChooseClose opens ChooseLevels1 instead. The earlier
        // ChooseLevels popup is removed first so that only the new screen's presence is tested.
        MainUIManager.LargeCheckpointRecord = "-1";
        scene.mask.RemoveOnlyAlert(kAlertTypes.ChooseLevels);
        Tap(hud.ChooseClose);
        Host.Step();
        Assert.NotNull(Popup<ChooseLevels1>());
    }

    [Fact]
    public void J6_RestartReloadsWithoutTitleAndCountsReleasedTries()
    {
        Settle();
        // Both counters are zeroed so that each increment can be read as an exact value.
        GameManager.failedTries = 0;
        GameManager.Map16 = 0;
        // The first Restart right after settling leaves failedTries at 0, and after one frame only
        // the set alert is open.
        Tap(Hud().Restart);
        Host.Step();
        Assert.Equal(0, GameManager.failedTries);
        Assert.Equal(new[] { kAlertTypes.set }, Popups());

        Host.Step();
        // With layDown disabled and the first control's parent renamed "49", Restart destroys the
        // level, raises failedTries and Map16 from 0 to 1, and again leaves only set open.
        GameManager.layDown.enabled = false;
        GameManager.control[0].transform.parent.name = "49";
        GameObject level = CurrentLevel();
        Tap(Hud().Restart);
        Host.Step();
        Assert.True(level == null);
        Assert.Equal(1, GameManager.failedTries);
        Assert.Equal(1, GameManager.Map16);
        Assert.Equal(new[] { kAlertTypes.set }, Popups());

        // Counts the log lines that start with the ad prefix. Of the next two restarts, the first
        // adds none and the second adds exactly one.
        int ads = Debug.Messages.Count(m => m.StartsWith("Error: Unity-ShowAD"));
        Tap(Hud().Restart);
        Host.Step();
        Assert.Equal(ads, Debug.Messages.Count(m => m.StartsWith("Error: Unity-ShowAD")));
        Tap(Hud().Restart);
        Host.Step();
        Assert.Equal(ads + 1, Debug.Messages.Count(m => m.StartsWith("Error: Unity-ShowAD")));
    }

    [Fact]
    public void J7_SetWayRestartsGoesOnSelectsAndSlides()
    {
        // Showing the test alert opens setWay with its Close button hidden; Close is shown only
        // while the panel is out at Pos[0].
        Settle();
        scene.mask.ShowAlert(kAlertTypes.test);
        Host.Step();
        setWay set = Popup<setWay>();
        Assert.False(set.Flexible_Button.gameObject.activeSelf);
        Tap(set.FlexibleButton);
        Host.Run(1.1f);
        Assert.Equal(set.Pos[0].transform.position, set.Flexible.transform.position);
        Assert.True(set.Flexible_Button.gameObject.activeSelf);
        // Close slides the panel back so UI_obj[1] sits at Pos[1], and it hides Close again.
        Tap(set.Flexible_Button);
        Host.Run(1.1f);
        Assert.Equal(set.Pos[1].transform.position, set.UI_obj[1].transform.position);
        Assert.False(set.Flexible_Button.gameObject.activeSelf);

        // SelectLevel opens ChooseLevels.
        Tap(set.SelectLevel);
        Host.Step();
        Assert.NotNull(Popup<ChooseLevels>());

        // TheNextLevel goes from level 1 to level 2. The record becomes "2", the level table's
        // lock becomes 4 for level 1 and 1 for level 2, level "2" is loaded and its title popup is
        // shown.
        Tap(set.TheNextLevel);
        Host.Step();
        Assert.Equal("2", MainUIManager.MinorCheckpointRecord1);
        Assert.Equal("4", Cell("SELECT lock FROM level WHERE level=1"));
        Assert.Equal("1", Cell("SELECT lock FROM level WHERE level=2"));
        Assert.Equal("2", CurrentLevel().name);
        Assert.Contains(kAlertTypes.ArticleLevel, Popups());

        // Three seconds lets level 2's title close before the panel is reopened. Its Restart then
        // destroys level 2 and loads level "2" again.
        Host.Run(3);
        scene.mask.ShowAlert(kAlertTypes.test);
        Host.Step();
        GameObject level = CurrentLevel();
        Tap(Popup<setWay>().Restart);
        Host.Step();
        Assert.True(level == null);
        Assert.Equal("2", CurrentLevel().name);
    }

    /// <summary>
    /// Stores a 4x2 texture in GameManager.texture2D and passes the same object as the sprite
    /// param, so the test can check that both popup images use that exact texture.
    /// </summary>
    ScreenShot Shot()
    {
        Texture2D texture = GameManager.texture2D = new Texture2D(4, 2);
        Hashtable param = new Hashtable { { "sprite", texture } };
        scene.mask.ShowOnlyAlert(kAlertTypes.ScreenShot, param);
        Host.Step();
        return Popup<ScreenShot>();
    }

    [Fact]
    public void J14_ScreenShotShowsTheShotGoesOnAndShares()
    {
        Settle();
        ScreenShot shot = Shot();
        Assert.Same(GameManager.texture2D, shot.obj[0].sprite.texture);
        Assert.Same(GameManager.texture2D, shot.obj[1].sprite.texture);

        // Tapping ScreenShotOBj writes the texture as a PNG named by texture2DName under dataPath,
        // checked by its first four bytes (the start of the PNG signature). It also logs a line
        // with the share prefix.
        Tap(shot.ScreenShotOBj);
        string png = Path.Combine(dataPath, GameManager.texture2DName + ".png");
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(png).Take(4).ToArray());
        Assert.Contains(Debug.Messages, m => m.StartsWith("Error: Unity-Share"));

        // With the record at "2", TheNextLevel destroys the current level and loads level "2".
        MainUIManager.MinorCheckpointRecord1 = "2";
        GameObject level = CurrentLevel();
        Tap(shot.TheNextLevel);
        Host.Step();
        Assert.True(level == null);
        Assert.Equal("2", CurrentLevel().name);
    }

    [Fact]
    public void J14_AtAChaptersEndTheNextButtonOpensTheSelectScreens()
    {
        Settle();
        // With both the saved record name and the record at "61", TheNextLevel loads no level. It
        // sets the record to "60" and opens the chapter select and level select.
        scene.gameManager.GetComponent<PlayerCache>()._playerData.MinorCheckpointRecordName = "61";
        MainUIManager.MinorCheckpointRecord1 = "61";
        Tap(Shot().TheNextLevel);
        Host.Step();
        Assert.Equal("60", MainUIManager.MinorCheckpointRecord1);
        Assert.NotNull(Popup<SelectLargeCheckpoint>());
        Assert.NotNull(Popup<ChooseLevels>());

        // Cleaning set and using "11" with LargeCheckpointRecord "-1" takes the other branch.
        // MinorCheckpointRecord_1, a separate field, becomes "10" and ChooseLevels1 opens.
        scene.mask.CleanAlert(kAlertTypes.set);
        scene.gameManager.GetComponent<PlayerCache>()._playerData.MinorCheckpointRecordName = "11";
        MainUIManager.LargeCheckpointRecord = "-1";
        Tap(Shot().TheNextLevel);
        Host.Step();
        Assert.Equal("10", MainUIManager.MinorCheckpointRecord_1);
        Assert.NotNull(Popup<ChooseLevels1>());
    }

    /// <summary>
    /// Sets the next-level button sprite to spS[1], the same condition under which J6's HUD button
    /// opens the prompt, then shows the prompt directly.
    /// </summary>
    promptDialogBox Prompt()
    {
        GameManager.nextLevelButton.GetComponent<Image>().sprite = scene.gameManager.spS[1];
        scene.mask.ShowOnlyAlert(kAlertTypes.promptDialogBox);
        Host.Step();
        return Popup<promptDialogBox>();
    }

    [Fact]
    public void J15_SkipPromptShowsAVideoOnlyWhenOneIsReady()
    {
        Settle();
        promptDialogBox prompt = Prompt();
        Assert.Equal("FREE", prompt.text[0].text);
        GameManager.failedTries = 3;
        // With no rewarded video ready, play leaves failedTries at 3 and shows no video. Once the
        // agent reports one ready, play shows it, resets failedTries to 0 and sets bool2 on the
        // next-level button's Animator.
        Tap(prompt.play);
        Assert.Equal(3, GameManager.failedTries);
        Assert.Equal(0, IronSource.Agent.rewardedVideosShown);

        IronSource.Agent.SetRewardedVideoReadyForTest(true);
        Tap(prompt.play);
        Assert.Equal(0, GameManager.failedTries);
        Assert.Equal(1, IronSource.Agent.rewardedVideosShown);
        Assert.True(GameManager.nextLevelButton.GetComponent<Animator>().GetBool("bool2"));
        Assert.Null(Popup<SelectLargeCheckpoint>());

        // With the saved record name "61", play sets the record to "60" and opens ChooseLevels.
        // The prompt stays open, and its cancel closes it, leaving only set.
        scene.gameManager.GetComponent<PlayerCache>()._playerData.MinorCheckpointRecordName = "61";
        Tap(prompt.play);
        Host.Step();
        Assert.Equal("60", MainUIManager.MinorCheckpointRecord1);
        Assert.NotNull(Popup<ChooseLevels>());

        Tap(Popup<promptDialogBox>().cancel);
        Host.Step();
        Assert.Equal(new[] { kAlertTypes.set }, Popups());
    }
}
