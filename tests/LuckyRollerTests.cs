/*
 * Exercises the lucky roller popup opened by the HUD's Turntable button: a free draw, the
 * rewarded-video path, and the video cap with its cool-down. Popups adds the roller prefab on top
 * of the menu prefabs, with one turntable child per prize kind under the name the script looks up.
 * Settle can save a profile before Start, so the roller reads that profile when opened. Waiting
 * builds a profile whose TimeData is the current time, and the roller then opens with the free
 * Start button hidden. Results are read from the saved profile, the publicmaterials table and the
 * buttons' active and enabled states.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J17: the lucky roller popup opened from the HUD's turntable button.</summary>
public class LuckyRollerTests : World
{
    static void Popups(MaskLayer mask)
    {
        MenuPopups.Add(mask);
        GameObject root = mask.UITheLuckyRoller = Host.Prefab(Scene.Obj("TheLuckyRoller"));
        TheLuckyRoller roller = root.AddComponent<TheLuckyRoller>();
        roller.btnStart = Scene.Button("Start", root.transform).gameObject;
        // Start is built hidden, so J17 sees the script show it when a free draw is available.
        roller.btnStart.SetActive(false);
        roller.btnStart1 = Scene.Button("Video", root.transform).gameObject;
        roller.btnStartObj = Scene.Obj("VideoIcon", root.transform);
        roller.btnStartObj1 = Scene.Obj("VideoLock", root.transform);
        roller.sp_turntable = Scene.Obj("Turntable", root.transform).transform;
        // Each prize child has an Image and a Name label. J17 checks that the hand Image takes its
        // sprite from the part after '@' in HandDataNumber1.
        foreach (string prize in new[] { "MeatDataNumberFake", "HandDataNumberFake", "PersonDataNumberFake" })
            Scene.Label("Name", Scene.Obj(prize, roller.sp_turntable, typeof(Image)).transform);
        roller.goBack = Scene.Button("GoBack", root.transform);
    }

    TheLuckyRoller Open()
    {
        Tap(Popup<NewSetWay>().Turntable);
        Host.Step();
        return Popup<TheLuckyRoller>();
    }

    void Settle(SaveDataPlayer profile = null)
    {
        if (profile != null) SaveProfile(profile);
        Start(Popups);
        Host.Run(2);
    }

    [Fact]
    public void J17_AFreeDrawAfterTheWaitWinsASkinThatTheSkinsScreenShowsOwned()
    {
        Settle();
        TheLuckyRoller roller = Open();
        Assert.True(roller.btnStart.activeSelf);
        Assert.False(roller.btnStart1.activeSelf);
        SaveDataPlayer saved = scene.gameManager.GetComponent<PlayerCache>()._playerData;
        Assert.Equal(saved.HandDataNumber1.Split('@')[1], roller.sp_turntable.Find("HandDataNumberFake").GetComponent<Image>().sprite.name);
        // Setting ids 2, 5 and 8 lets the draw's result be found by reading those three rows.
        saved.HandDataNumber1 = "2@hand_1"; saved.MeatDataNumber1 = "5@rope_1"; saved.PersonDataNumber1 = "8@person_1";

        // The free draw sets WhetherCanDrawALottery to 0 and swaps Start for the video button. It
        // also sets activated to 2 for exactly one of ids 2, 5 and 8.
        Tap(roller.btnStart.GetComponent<Button>());
        Assert.Equal(0, Saved().WhetherCanDrawALottery);
        Assert.False(roller.btnStart.activeSelf);
        Assert.True(roller.btnStart1.activeSelf);
        string[] won = new[] { "2", "5", "8" }.Where(id => Cell("SELECT activated FROM publicmaterials WHERE id=" + id) == "2").ToArray();
        Assert.Single(won);

        // After going back, the won skin's item on the skins screen has Image1 hidden, the same
        // state J12 reaches after buying a skin.
        Tap(roller.goBack);
        scene.mask.ShowOnlyAlert(kAlertTypes.IntegratedPeripherals);
        Host.Step();
        Assert.Null(Popup<TheLuckyRoller>());
        IntegratedPeripherals skins = Popup<IntegratedPeripherals>();
        Transform item = skins.Pos.SelectMany(p => p.transform.Cast<Transform>()).Single(t => t.Find("Text").GetComponent<Text>().text == won[0]);
        Assert.False(item.Find("Image1").gameObject.activeSelf);
    }

    /// <summary>
    /// The videos argument preloads LookAtTheNumberOfRaffleTickets, which J17 shows going from 0 to
    /// 1 after one watched video.
    /// </summary>
    SaveDataPlayer Waiting(int videos)
    {
        SaveDataPlayer profile = new SaveDataPlayer { TimeData = define.getTimeStampByMilli(), LookAtTheNumberOfRaffleTickets = videos };
        profile.HandDataNumber1 = "2@hand_1"; profile.MeatDataNumber1 = "5@rope_1"; profile.PersonDataNumber1 = "8@person_1";
        return profile;
    }

    [Fact]
    public void J17_WithoutADrawTheVideoButtonWorksOnlyWhenAVideoIsReady()
    {
        Settle(Waiting(0));
        TheLuckyRoller roller = Open();
        Button video = roller.btnStart1.GetComponent<Button>();
        Assert.False(roller.btnStart.activeSelf);
        Assert.True(roller.btnStartObj1.activeSelf);
        // With no video ready, the video button is dimmed (red channel 0.3), the lock shows, and a
        // tap leaves WhetherCanDrawALottery at 0.
        Assert.Equal(0.3f, roller.btnStart1.GetComponent<Image>().color.r, 3);
        Tap(video);
        Assert.Equal(0, Saved().WhetherCanDrawALottery);

        // A ready video is shown. WhetherCanDrawALottery and the watched count each become 1, and
        // Start appears.
        IronSource.Agent.SetRewardedVideoReadyForTest(true);
        Tap(video);
        Assert.Equal(1, Saved().WhetherCanDrawALottery);
        Assert.Equal(1, Saved().LookAtTheNumberOfRaffleTickets);
        Assert.True(roller.btnStart.activeSelf);
        Assert.Equal(1, IronSource.Agent.rewardedVideosShown);
    }

    [Fact]
    public void J17_TheVideoCapRefusesTheDrawUntilTheCoolDownEnds()
    {
        // With 9 videos already counted and one ready, the button is at full colour. A tap still
        // sets WhetherCanDrawALottery to -1, disables the button and keeps the lock and Start as
        // they were.
        Settle(Waiting(9));
        IronSource.Agent.SetRewardedVideoReadyForTest(true);
        TheLuckyRoller roller = Open();
        Button video = roller.btnStart1.GetComponent<Button>();
        Assert.Equal(1f, roller.btnStart1.GetComponent<Image>().color.r, 3);
        Tap(video);
        Assert.Equal(-1, Saved().WhetherCanDrawALottery);
        Assert.False(video.enabled);
        Assert.True(roller.btnStartObj1.activeSelf);
        Assert.False(roller.btnStart.activeSelf);

        // The button is still disabled after 299 seconds and enabled by 300.5. At that point the
        // lock hides and WhetherCanDrawALottery returns to 0, so the cool-down ends between those
        // two times.
        Host.Run(299);
        Assert.False(video.enabled);
        Host.Run(1.5f);
        Assert.True(video.enabled);
        Assert.False(roller.btnStartObj1.activeSelf);
        Assert.Equal(0, Saved().WhetherCanDrawALottery);
    }
}
