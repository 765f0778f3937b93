/*
 * Checks the menu screens built by MenuPopups: chapter select, level select, the Christmas level
 * list, the album with its detail and unlock popups, and the skins screen with its sound settings
 * and buying. Each test starts with MenuPopups.Add and runs two seconds. It then seeds the
 * database or profile, opens one screen through Open, and taps buttons or calls screen methods.
 * Results come from children found by index, the saved profile, database cells, static
 * MainUIManager and screen fields, and the list of open popups.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J8 chapter select, J9 level select, J10 album, J11 skins and settings, J12 buying a skin.</summary>
public class MenuTests : World
{
    /// <summary>
    /// Shows only the requested alert, then steps one frame so the popup exists before it is looked
    /// up.
    /// </summary>
    T Open<T>(kAlertTypes type) where T : UIAlertLayer
    {
        scene.mask.ShowOnlyAlert(type);
        Host.Step();
        return Popup<T>();
    }

    [Fact]
    public void J8_ChapterSelectPagesLocksAndOpensTheOtherScreens()
    {
        Start(MenuPopups.Add);
        Host.Run(2);
        SelectLargeCheckpoint select = Open<SelectLargeCheckpoint>(kAlertTypes.SelectLargeCheckpoint);
        // Chapter 2 starts locked, with its button disabled and its Image shown. Chapter 1 is the
        // current page, and UpdataImage points at its object.
        Transform content = select.Drage.transform.Find("Conent");
        Assert.Equal("Setup", select._text[0].text);
        Assert.Equal("Album", select._text[1].text);
        Assert.False(content.GetChild(1).GetComponent<Button>().enabled);
        Assert.True(content.GetChild(1).Find("Image").gameObject.activeSelf);
        Assert.Equal(1, SelectLargeCheckpoint.TheRollingPages);
        Assert.Same(content.GetChild(0).gameObject, SelectLargeCheckpoint.UpdataImage);

        // Right moves TheRollingPages from 1 to 2 and Left moves it back; the test waits half a
        // second between them.
        Tap(select.TheRightButton);
        Assert.Equal(2, SelectLargeCheckpoint.TheRollingPages);
        Host.Run(0.5f);
        Tap(select.TheLeftButton);
        Assert.Equal(1, SelectLargeCheckpoint.TheRollingPages);

        // Clicking chapter 1 sets LargeCheckpointRecordFake to "1" and opens ChooseLevels. With
        // the Text under UpdataImage disabled, the same click opens nothing.
        content.GetChild(0).GetComponent<Button>().onClick.Invoke();
        Host.Step();
        Assert.Equal("1", MainUIManager.LargeCheckpointRecordFake);
        Assert.NotNull(Popup<ChooseLevels>());
        scene.mask.RemoveOnlyAlert(kAlertTypes.ChooseLevels);
        SelectLargeCheckpoint.UpdataImage.transform.GetChild(0).GetComponent<Text>().enabled = false;
        content.GetChild(0).GetComponent<Button>().onClick.Invoke();
        Host.Step();
        Assert.Null(Popup<ChooseLevels>());

        // Music and SoundEffect each flip their saved flag; while a flag is off, BGMMusic or
        // BGMMixer reads -100.
        Tap(select.Music);
        Assert.False(Saved().isMusic);
        Assert.Equal(-100, Volume(scene.gameManager.BGMMusic));
        Tap(select.Music);
        Assert.True(Saved().isMusic);
        Tap(select.SoundEffect);
        Assert.False(Saved().isSoundEffect);
        Assert.Equal(-100, Volume(scene.gameManager.BGMMixer));

        // Set opens the skins screen and the album button opens the album, and both stay open
        // together.
        Tap(select.Set);
        Tap(select.IllustratedHandbook);
        Host.Step();
        Assert.NotNull(Popup<IntegratedPeripherals>());
        Assert.NotNull(Popup<IllustratedHandbook>());

        GameObject level = CurrentLevel();
        // GoBack destroys the level and reloads it, leaving set and ArticleLevel open.
        Tap(select.GoBack);
        Host.Step();
        Assert.True(level == null);
        Assert.Equal(new[] { kAlertTypes.set, kAlertTypes.ArticleLevel }, Popups());
    }

    [Fact]
    public void J8_ChapterTwoOpensOnceThirtyLevelsArePassed()
    {
        Start(MenuPopups.Add);
        Host.Run(2);
        // With SelectLargeCheckpointBool at 2 in the profile, chapter 2 opens: its button is
        // enabled and its lock Image is hidden.
        scene.gameManager.GetComponent<PlayerCache>()._playerData.SelectLargeCheckpointBool = 2;
        SelectLargeCheckpoint select = Open<SelectLargeCheckpoint>(kAlertTypes.SelectLargeCheckpoint);
        Transform page = select.Drage.transform.Find("Conent").GetChild(1);
        Assert.True(page.GetComponent<Button>().enabled);
        Assert.False(page.Find("Image").gameObject.activeSelf);
    }

    [Fact]
    public void J9_LevelSelectPagesTwentyLevelsWithTheirLocksAndTheCurrentOne()
    {
        Start(MenuPopups.Add);
        Host.Run(2);
        // Chapter 1 levels below 25 get lock 2 and level 25 gets lock 1, and 25 is made the
        // current level.
        Query("UPDATE minorlevel SET lock=2 WHERE majorhurdles=1 and level<25");
        Query("UPDATE minorlevel SET lock=1 WHERE majorhurdles=1 and level=25");
        MainUIManager.MinorCheckpointRecord1 = "25";
        MainUIManager.LargeCheckpointRecordFake = "1";
        ChooseLevels choose = Open<ChooseLevels>(kAlertTypes.ChooseLevels);
        Transform content = choose.pos1.transform;
        Assert.Equal(3, content.childCount);
        // Each of the 3 pages holds 20 levels once its hidden template is skipped, 60 in all, so
        // levels[i] is level i+1.
        Transform[] levels = Enumerable.Range(0, 3).SelectMany(p => content.GetChild(p).Find("GameObject").Cast<Transform>().Skip(1)).ToArray();
        Assert.Equal(60, levels.Length);
        // Level 24 (lock 2) shows Image and current level 25 shows Image (2). Level 26 is
        // disabled, shows Image (1), hides its text and uses sprite 000015.
        Assert.True(levels[23].Find("Image").gameObject.activeSelf);
        Assert.False(levels[24].Find("Image").gameObject.activeSelf);
        Assert.True(levels[24].Find("Image (2)").gameObject.activeSelf);
        Assert.False(levels[25].GetComponent<Button>().enabled);
        Assert.True(levels[25].Find("Image (1)").gameObject.activeSelf);
        Assert.False(levels[25].Find("Text").gameObject.activeSelf);
        Assert.Equal("000015", levels[25].GetComponent<Image>().sprite.name);
        // The scroller opens on 0-based page 1, which holds levels 21 to 40 and so includes level
        // 25. For chapter 2 there are 2 pages, and it opens on page 0.
        Assert.Equal(1, content.parent.GetComponent<FScrollPage.FScrollPage>().currentItemID);

        Tap(choose.goBack);
        Host.Step();
        Assert.Null(Popup<ChooseLevels>());

        MainUIManager.LargeCheckpointRecordFake = "2";
        choose = Open<ChooseLevels>(kAlertTypes.ChooseLevels);
        Assert.Equal(2, choose.pos1.transform.childCount);
        Assert.Equal(0, choose.pos1.transform.parent.GetComponent<FScrollPage.FScrollPage>().currentItemID);
    }

    [Fact]
    public void J9_TheChristmasButtonOpensChapterMinusOnesTenLevels()
    {
        Start(MenuPopups.Add);
        Host.Run(2);
        // A ChristmasManager added to the main UI opens ChooseLevels1 for chapter "-1" with ten
        // items, of which the first is enabled and the second is not.
        GameObject christmas = Scene.Obj("Christmas", scene.mainUI.transform, typeof(Image), typeof(Button), typeof(ChristmasManager));
        Host.Step();
        Tap(christmas.GetComponent<Button>());
        Host.Step();
        ChooseLevels1 choose = Popup<ChooseLevels1>();
        Assert.Equal("-1", MainUIManager.LargeCheckpointRecordFake);
        Assert.Equal(10, choose.pos1.transform.childCount);
        Assert.True(choose.pos1.transform.GetChild(0).GetComponent<Button>().enabled);
        Assert.False(choose.pos1.transform.GetChild(1).GetComponent<Button>().enabled);
        Tap(choose.goBack);
        Host.Step();
        Assert.Null(Popup<ChooseLevels1>());
    }

    [Fact]
    public void J10_AlbumShowsNineEntriesAPageAndUnlocksOneForARewardedVideo()
    {
        Start(MenuPopups.Add);
        Host.Run(2);
        // Album ids 3 and 4 are given states 2 and 1 before the album opens.
        Query("UPDATE illustratedHandbook SET state=2 WHERE id=3");
        Query("UPDATE illustratedHandbook SET state=1 WHERE id=4");
        IllustratedHandbook book = Open<IllustratedHandbook>(kAlertTypes.IllustratedHandbook);
        Transform content = book.Pos.transform;
        Assert.Equal(4, content.childCount);
        // Entries fill four pages at nine per page, 9, 9, 9 and 6, after each page's hidden
        // template is skipped.
        Assert.Equal(new[] { 9, 9, 9, 6 }, Enumerable.Range(0, 4).Select(p => content.GetChild(p).GetChild(0).childCount - 1).ToArray());
        Transform[] entries = Enumerable.Range(0, 4).SelectMany(p => content.GetChild(p).GetChild(0).Cast<Transform>().Skip(1)).ToArray();
        // entries[i] matches database id i, as the "Achievement 3" caption and the id 5 unlock
        // show.
        Assert.True(entries[0].Find("3_1").gameObject.activeSelf);
        Assert.False(entries[0].Find("3_").gameObject.activeSelf);
        Assert.Equal("Achievement 0", entries[0].Find("3_").GetComponent<Text>().text);
        Assert.True(entries[4].Find("3_").gameObject.activeSelf);
        Assert.Equal("entry", entries[3].Find("0").GetComponent<Image>().sprite.name);

        // pop_up on entries[3] (state 2) opens MapBounced with the same caption and sprite; on
        // entries[5] it opens MapBouncedT instead.
        book.pop_up(entries[3].gameObject);
        Host.Step();
        MapBounced shown = Popup<MapBounced>();
        Assert.Equal("Achievement 3", shown.transform.GetChild(0).Find("3_").GetComponent<Text>().text);
        Assert.Same(entries[3].Find("0").GetComponent<Image>().sprite, shown.transform.GetChild(0).Find("0").GetComponent<Image>().sprite);
        Tap(shown.cancel);
        Host.Step();
        Assert.Null(Popup<MapBounced>());

        book.pop_up(entries[5].gameObject);
        Host.Step();
        MapBouncedT locked = Popup<MapBouncedT>();
        Assert.Equal("FREE", locked.text[0].text);
        // Without a ready video, play leaves id 5 at state 0 and the popup open. With one, it sets
        // state 1, swaps to MapBounced and refreshes the album. Page 0's child 6, which is
        // entries[5] after the template, then shows 3_.
        Tap(locked.play);
        Host.Run(0.2f);
        Assert.Equal("0", Cell("SELECT state FROM illustratedHandbook WHERE id=5"));
        Assert.NotNull(Popup<MapBouncedT>());

        IronSource.Agent.SetRewardedVideoReadyForTest(true);
        Tap(locked.play);
        Host.Run(0.2f);
        Assert.Equal("1", Cell("SELECT state FROM illustratedHandbook WHERE id=5"));
        Assert.Null(Popup<MapBouncedT>());
        Assert.NotNull(Popup<MapBounced>());
        Assert.True(Popup<IllustratedHandbook>().Pos.transform.GetChild(0).GetChild(0).GetChild(6).Find("3_").gameObject.activeSelf);
        Assert.Equal(1, IronSource.Agent.rewardedVideosShown);
    }

    [Fact]
    public void J10_UnlockPopupCancelCloses()
    {
        Start(MenuPopups.Add);
        Host.Run(2);
        // The param keys give the unlock popup content to fill; the test checks only that cancel
        // closes it.
        Hashtable param = new Hashtable { { "0", "1" }, { "1", "a" }, { "2", "b" }, { "4", "5" } };
        scene.mask.ShowOnlyAlert(kAlertTypes.MapBouncedT, param);
        Host.Step();
        Tap(Popup<MapBouncedT>().cancel);
        Host.Step();
        Assert.Null(Popup<MapBouncedT>());
    }

    [Fact]
    public void J11_SkinsScreenListsSkinsKeepsGoldAndSwitchesSound()
    {
        Start(MenuPopups.Add);
        Host.Run(2);
        // Marks skin id 8 as activated 2 before the screen opens.
        Query("UPDATE publicmaterials SET activated=2 WHERE id=8");
        IntegratedPeripherals skins = Open<IntegratedPeripherals>(kAlertTypes.IntegratedPeripherals);
        Transform hands = skins.Pos[0].transform;
        // The hands page lists three skins. The second is named hand 1, costs 100 and shows
        // Image1, the first hides it, and the selected hand is "0".
        Assert.Equal(3, hands.childCount);
        Assert.Equal("hand 1", hands.GetChild(1).Find("name").GetComponent<Text>().text);
        Assert.Equal("100", hands.GetChild(1).Find("price").GetComponent<Text>().text);
        Assert.Equal("hand_1", hands.GetChild(1).Find("Image").GetComponent<Image>().sprite.name);
        Assert.False(hands.GetChild(0).Find("Image1").gameObject.activeSelf);
        Assert.True(hands.GetChild(1).Find("Image1").gameObject.activeSelf);
        Assert.Equal("0", IntegratedPeripherals.HandDataNumberFake);

        // A gold change in the profile reaches the label within 1.1 seconds.
        scene.gameManager.GetComponent<PlayerCache>()._playerData.Checkgold = 250;
        Host.Run(1.1f);
        Assert.Equal("250", skins.Checkgold.text);

        // OnValue reads the slider passed in: 0 turns that sound off and drops the mixer to -100.
        // For Music, 0.6 turns it on again and snaps the value to 1, with 0.4 seconds between
        // changes.
        skins.SoundEffect.value = 0;
        skins.OnValue(skins.SoundEffect);
        Assert.False(Saved().isSoundEffect);
        Assert.Equal(-100, Volume(scene.gameManager.BGMMixer));
        skins.OnValue(skins.SoundEffect);
        Host.Run(0.4f);
        skins.Music.value = 0;
        skins.OnValue(skins.Music);
        Assert.False(Saved().isMusic);
        Host.Run(0.4f);
        skins.Music.value = 0.6f;
        skins.OnValue(skins.Music);
        Assert.True(Saved().isMusic);
        Assert.Equal(1, skins.Music.value);

        // Scrolling the meat page to item 2 sets MeatDataNumberFake to "2". After GoBack,
        // MeatDataNumber is saved as "0" and PersonDataNumber as "1" from the person scroll.
        skins.Pos[1].transform.parent.GetComponent<FScrollPage.FScrollPage>().MoveToItemID(2);
        Assert.Equal("2", IntegratedPeripherals.MeatDataNumberFake);
        skins.Pos[2].transform.parent.GetComponent<FScrollPage.FScrollPage>().MoveToItemID(1);
        Tap(skins.GoBack);
        Host.Step();
        Assert.Equal("0", Saved().MeatDataNumber);
        Assert.Equal("1", Saved().PersonDataNumber);
        Assert.Null(Popup<IntegratedPeripherals>());
    }

    [Fact]
    public void J12_BuyingASkinOnlyWhenAffordablePaysAndSelectsIt()
    {
        Start(MenuPopups.Add);
        Host.Run(2);
        // With 150 gold, the third hand at 200$ opens Buy with confirm disabled, and a tap on it
        // spends nothing.
        scene.gameManager.GetComponent<PlayerCache>()._playerData.Checkgold = 150;
        IntegratedPeripherals skins = Open<IntegratedPeripherals>(kAlertTypes.IntegratedPeripherals);
        skins.way(skins.Pos[0].transform.GetChild(2).gameObject);
        Host.Step();
        Buy buy = Popup<Buy>();
        Assert.False(buy.shut.enabled);
        Assert.Equal("200$", buy.TextDataS[1].text);
        Tap(buy.shut);
        Assert.Equal(150, scene.gameManager.GetComponent<PlayerCache>()._playerData.Checkgold);
        Tap(buy.shut1);
        Host.Step();
        Assert.Null(Popup<Buy>());

        // For the second hand at 100, confirm is enabled. Buying takes gold from 150 to 50, saves
        // HandDataNumber "1" and sets id 2 to activated 2. The skins screen is rebuilt as a new
        // instance, with Image1 hidden on that skin.
        skins.Pos[0].transform.parent.GetComponent<FScrollPage.FScrollPage>().MoveToItemID(1);
        skins.way(skins.Pos[0].transform.GetChild(1).gameObject);
        Host.Step();
        buy = Popup<Buy>();
        Assert.True(buy.shut.enabled);
        Tap(buy.shut);
        Host.Step();
        Assert.Equal(50, Saved().Checkgold);
        Assert.Equal("1", Saved().HandDataNumber);
        Assert.Equal("2", Cell("SELECT activated FROM publicmaterials WHERE id=2"));
        Assert.Null(Popup<Buy>());
        IntegratedPeripherals reopened = Popup<IntegratedPeripherals>();
        Assert.NotSame(skins, reopened);
        Assert.False(reopened.Pos[0].transform.GetChild(1).Find("Image1").gameObject.activeSelf);
    }
}
