/*
 * Drives level completion, achievements and the chapter-2 finale through the scene that World
 * builds, then reads the results back from the database tables, the saved player record, static
 * GameManager fields and open popups. Settle starts at a chosen chapter and level and runs two
 * seconds so the level exists. Pass then delivers the rope's sixth child to the Destination
 * trigger, as physics would report the contact. Each test sets fields, acts, advances the host
 * clock by measured amounts and asserts what changed.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J13 level complete, J16 achievements, J18 the chapter-2 finale.</summary>
public class AchievementTests : World
{
    /// <summary>
    /// A profile is saved only when the target differs from chapter 1 level 1, and it is saved
    /// before Start so Start begins from it; the two-second run lets the level appear before
    /// CurrentLevel is read.
    /// </summary>
    void Settle(string chapter = "1", string level = "1")
    {
        if (chapter != "1" || level != "1") SaveProfile(new SaveDataPlayer { LargeCheckpointRecordName = chapter, MinorCheckpointRecordName = level });
        Start();
        Host.Run(2);
    }

    void Pass()
    {
        GameObject level = CurrentLevel();
        // The rope's child at index 5 is the piece whose collider is handed to the destination's
        // OnTriggerEnter2D.
        GameObject meat = level.transform.Find("Rope").GetChild(5).gameObject;
        level.transform.Find("Destination").gameObject.SendMessage("OnTriggerEnter2D", meat.GetComponent<Collider2D>());
    }

    /// <summary>
    /// The id is concatenated into the query; in these tests "2" means given and "0" means not yet
    /// given.
    /// </summary>
    string State(int id) { return Cell("SELECT state FROM illustratedHandbook WHERE id=" + id); }
    int Gold() { return scene.gameManager.GetComponent<PlayerCache>()._playerData.Checkgold; }

    [Fact]
    public void J13_PassingALevelUnlocksTheNextSavesAndShowsTheShot()
    {
        Settle();
        Pass();
        // Passing writes lock 2 on the finished row and lock 1 on the next, and both the saved
        // record and MainUIManager move to level 2.
        Assert.Equal("2", Cell("SELECT lock FROM minorlevel WHERE level=1 and majorhurdles=1"));
        Assert.Equal("1", Cell("SELECT lock FROM minorlevel WHERE level=2 and majorhurdles=1"));
        Assert.Equal("2", Saved().MinorCheckpointRecordName);
        Assert.Equal("2", MainUIManager.MinorCheckpointRecord1);
        Assert.True(scene.gameManager.reachAStandard.transform.GetChild(2).gameObject.activeSelf);
        Assert.False(GameManager.Restartbool);
        // After 0.6 s Musics[0] has played but no ScreenShot popup exists; after a further 1.7 s
        // Musics[6] has played, the popup shows GameManager.texture2D, and reachAStandard and its
        // third child are hidden again.
        Host.Run(0.6f);
        Assert.Contains(scene.gameManager.Musics[0], scene.gameManager.Music.OneShots);
        Assert.Null(Popup<ScreenShot>());
        Host.Run(1.7f);
        Assert.Contains(scene.gameManager.Musics[6], scene.gameManager.Music.OneShots);
        Assert.Same(GameManager.texture2D, Popup<ScreenShot>().obj[0].sprite.texture);
        Assert.False(scene.gameManager.reachAStandard.activeSelf);
        Assert.False(scene.gameManager.reachAStandard.transform.GetChild(2).gameObject.activeSelf);
    }

    [Fact]
    public void J13_AnotherFirstChildOnlyRearmsTheDestinationAfterAWhile()
    {
        Settle();
        Transform destination = CurrentLevel().transform.Find("Destination");
        // Renaming the first child to "1" sends the pass down the other path: images[0] hides, the
        // destination collider turns off and the row stays at lock 1, until 1.9 s later the name
        // is "0" again and a second Pass completes the level.
        destination.GetChild(0).name = "1";
        GameManager.images[0].SetActive(true);
        Pass();
        Assert.False(GameManager.images[0].activeSelf);
        Assert.False(destination.GetComponent<PolygonCollider2D>().enabled);
        Assert.Equal("1", Cell("SELECT lock FROM minorlevel WHERE level=1 and majorhurdles=1"));
        Host.Run(1.9f);
        Assert.Equal("0", destination.GetChild(0).name);
        Assert.True(destination.GetComponent<PolygonCollider2D>().enabled);
        Pass();
        Assert.Equal("2", Cell("SELECT lock FROM minorlevel WHERE level=1 and majorhurdles=1"));
    }

    [Theory]
    [InlineData("rope_0", 23)]
    [InlineData("rope_0_0", 22)]
    public void J13_ChapterTwoLevelSeventeenRewardsTheRopesMaterial(string material, int entry)
    {
        Settle("2", "17");
        // The line renderer on layDown's parent is the rope's, and its material picks the handbook
        // entry for chapter 2 level 17: rope_0 gives 23 and rope_0_0 gives 22, while level 18
        // unlocks and becomes the saved level.
        GameManager.layDown.transform.parent.GetComponent<LineRenderer>().material = (Material)Resources.Load("picture/getthecheesetosickbay/" + material);
        Pass();
        Assert.Equal("2", State(entry));
        Assert.Equal("1", Cell("SELECT lock FROM minorlevel WHERE level=18 and majorhurdles=2"));
        Assert.Equal("18", Saved().MinorCheckpointRecordName);
    }

    [Fact]
    public void J13_LevelElevenUntouchedAndTheBonusFlagReportTheirAchievements()
    {
        Settle("2", "11");
        GameObject level = CurrentLevel();
        // Builds Obstacle with Back and Board/Map1 under the level and points MainUIManager at
        // chapter 1 level 11 before a frame runs; with booDatabool at 1 the pass gives entries 1
        // and 5 and gold ends at 20, two of the 10-gold awards J16 observes.
        Transform obstacle = Scene.Obj("Obstacle", level.transform).transform;
        Scene.Obj("Back", obstacle);
        Scene.Obj("Map1", Scene.Obj("Board", obstacle).transform, typeof(Map1));
        MainUIManager.LargeCheckpointRecord = "1";
        MainUIManager.MinorCheckpointRecord1 = "11";
        Host.Step();
        GameManager.booDatabool = 1;
        Pass();
        Assert.Equal("2", State(1));
        Assert.Equal("2", State(5));
        Assert.Equal(20, Gold());
    }

    [Fact]
    public void J13_ChapterMinusOneMovesOnToo()
    {
        // Chapter -1 follows the same rule: row 3 becomes 2, row 4 becomes 1 and the save moves to
        // level 4.
        Settle("-1", "3");
        Pass();
        Assert.Equal("2", Cell("SELECT lock FROM minorlevel WHERE level=3 and majorhurdles=-1"));
        Assert.Equal("1", Cell("SELECT lock FROM minorlevel WHERE level=4 and majorhurdles=-1"));
        Assert.Equal("4", Saved().MinorCheckpointRecordName);
    }

    [Fact]
    public void J16_AnAchievementIsGivenOnceInThePlayersLanguage()
    {
        // The language is set before Settle so the game starts in Chinese; the first event for id
        // 7 marks it 2, adds 10 gold and opens a rebounding popup with that language's text.
        Application.systemLanguage = SystemLanguage.Chinese;
        Settle();
        MapEvent events = scene.mainUI.GetComponent<MapEvent>();
        events.HurdlesEvent("7", 7);
        Host.Step();
        Assert.Equal("2", State(7));
        Assert.Equal(10, Gold());
        Assert.Equal("成就7", Popup<rebounding>().text.text);
        // After the popup is closed through way(), the same event neither adds gold nor opens a
        // popup, so an entry is given once.
        Popup<rebounding>().way();
        Host.Step();
        events.HurdlesEvent("7", 7);
        Host.Step();
        Assert.Equal(10, Gold());
        Assert.Null(Popup<rebounding>());

        // With pendingAchievement at 3, the string overload gives entry 27 and clears
        // pendingAchievement to 0.
        GameManager.pendingAchievement = 3;
        events.HurdlesEvent("1", "1");
        Assert.Equal("2", State(27));
        Assert.Equal(0, GameManager.pendingAchievement);
    }

    /// <summary>
    /// Each row marks a range of levels passed and gives the pendingAchievement and
    /// SelectLargeCheckpointBool expected afterwards: all chapter-1 levels up to 30 give 2 and 2,
    /// only the first three give 1 and 1, and the other ranges give 3 to 8 with the flag at 1.
    /// </summary>
    [Theory]
    [InlineData("majorhurdles=1 and level<=30", 2, 2)]
    [InlineData("majorhurdles=1 and level<=3", 1, 1)]
        [InlineData("majorhurdles=1 and level between 21 and 40", 3, 1)]
    [InlineData("majorhurdles=1 and level between 41 and 60", 4, 1)]
    [InlineData("majorhurdles=2 and level<=15", 5, 1)]
    [InlineData("majorhurdles=2 and level between 16 and 30", 6, 1)]
    [InlineData("majorhurdles=2 and level between 31 and 40", 7, 1)]
    [InlineData("majorhurdles=-1", 8, 1)]
    public void J16_SendToServiceCountsPassedLevels(string passed, int pendingAchievement, int chapterTwo)
    {
        Settle();
        Query("UPDATE minorlevel SET lock=2 WHERE " + passed);
        // The static copies are reloaded after the update so they match the tables, and
        // pendingAchievement is zeroed so only this call's result is seen.
        GameManager.AL_list = Query("SELECT * FROM minorlevel");
        GameManager.AL_Data = Query("SELECT * FROM illustratedHandbook");
        GameManager.pendingAchievement = 0;
        scene.gameManager.SendToService();
        Assert.Equal(pendingAchievement, GameManager.pendingAchievement);
        Assert.Equal(chapterTwo, Saved().SelectLargeCheckpointBool);
    }

    [Fact]
    public void J16_SendToServiceSkipsAnAchievementAlreadyGiven()
    {
        Settle();
        Query("UPDATE minorlevel SET lock=2 WHERE majorhurdles=1 and level<=3");
        // With entry 0 already at state 2, the three-levels case that otherwise yields 1 leaves
        // pendingAchievement at 0.
        Query("UPDATE illustratedHandbook SET state=2 WHERE id=0");
        GameManager.AL_list = Query("SELECT * FROM minorlevel");
        GameManager.AL_Data = Query("SELECT * FROM illustratedHandbook");
        GameManager.pendingAchievement = 0;
        scene.gameManager.SendToService();
        Assert.Equal(0, GameManager.pendingAchievement);
    }

    /// <summary>
    /// Components are added while the object is inactive and it is activated afterwards, so each
    /// wakes with all the others present.
    /// </summary>
    static GameObject Reporter(GameObject level, string name, params System.Type[] types)
    {
        GameObject go = Scene.Obj(name, level.transform);
        go.SetActive(false);
        foreach (System.Type t in types) go.AddComponent(t);
        go.SetActive(true);
        return go;
    }

    [Fact]
    public void J16_ReportersGiveTheirAchievementsOnContact()
    {
        Settle();
        GameObject level = CurrentLevel();
        Transform rope = level.transform.Find("Rope");
        rope.Find("chain 6").gameObject.AddComponent<SpringJoint2D>();
        GameObject meat = rope.GetChild(5).gameObject;
        // Each tuple is a reporter type, an optional collider type and the handbook id its contact
        // must set to 2; when a collider is given, the contact must also disable it.
        var triggers = new (System.Type, System.Type, int)[]
        {
            (typeof(Map6), null, 6), (typeof(Map8_1), null, 8), (typeof(Map9_1), null, 9), (typeof(Map10), typeof(CircleCollider2D), 10),
            (typeof(Map11_1), typeof(BoxCollider2D), 11), (typeof(Map14_1), typeof(BoxCollider2D), 14), (typeof(Map15_1), typeof(BoxCollider2D), 15),
            (typeof(Map18), typeof(BoxCollider2D), 18), (typeof(Map19), typeof(BoxCollider2D), 19), (typeof(Map20), typeof(BoxCollider2D), 20),
            (typeof(Map21_1), typeof(BoxCollider2D), 21),
        };
        foreach (var (reporter, collider, id) in triggers)
        {
            // The object is named "Map" plus the id, which lets the Map8 object be found
            // afterwards and checked as inactive.
            GameObject go = collider == null ? Reporter(level, "Map" + id, reporter) : Reporter(level, "Map" + id, reporter, collider);
            Host.Step();
            go.SendMessage("OnTriggerEnter2D", meat.GetComponent<Collider2D>());
            Assert.Equal("2", State(id));
            if (collider != null) Assert.False(((Behaviour)go.GetComponent(collider)).enabled);
        }
        Assert.False(level.transform.Find("Map8").gameObject.activeSelf);

        // Map7 and Map12 give their entries through way1 calls instead of contacts.
        Reporter(level, "Map7", typeof(Map7)).GetComponent<Map7>().way1();
        Reporter(level, "Map12", typeof(Map12)).GetComponent<Map12>().way1();
        Assert.Equal("2", State(7));
        Assert.Equal("2", State(12));

        // The sensor sits under a Door with an Animator; with LevelToJudgeInt at 0 its contact
        // gives entry 17, sets LevelToJudgeInt to 1 and hides the rope.
        GameObject door = Scene.Obj("Door", level.transform, typeof(Animator));
        GameObject sensor = Reporter(door, "Sensor", typeof(animatioControl1));
        Host.Step();
        GameManager.LevelToJudgeInt = 0;
        sensor.SendMessage("OnTriggerEnter2D", meat.GetComponent<Collider2D>());
        Assert.Equal("2", State(17));
        Assert.Equal(1, GameManager.LevelToJudgeInt);
        Assert.False(rope.gameObject.activeSelf);

        // The fish lives under Water and both of its targets are itself; the first way1 leaves
        // entry 24 at 0.
        GameObject fish = Scene.Obj("Fish", Scene.Obj("Water", level.transform).transform, typeof(Animator));
        Scene.Obj("Meat", level.transform);
        fish.SetActive(false);
        shiftWay1 swimmer = fish.AddComponent<shiftWay1>();
        swimmer.target = new[] { fish.transform, fish.transform };
        fish.SetActive(true);
        Host.Step();
        swimmer.way1();
        Assert.Equal("0", State(24));
        // After the Catch contact, a second way1 stops the fish animator and hides Meat, and 0.6 s
        // later entry 24 is 2 and the level object has been destroyed, which Unity's overloaded ==
        // reports as null.
        GameObject catcher = Reporter(level, "Catch", typeof(colliderWay2));
        catcher.SendMessage("OnTriggerEnter2D", meat.GetComponent<Collider2D>());
        swimmer.way1();
        Assert.Equal(0, fish.GetComponent<Animator>().speed);
        Assert.False(level.transform.Find("Meat").gameObject.activeSelf);
        Host.Run(0.6f);
        Assert.Equal("2", State(24));
        Assert.True(level == null);
    }

    /// <summary>
    /// Meat wasted decides how many rewards spawn under the three piles within eight seconds: 50
    /// gives 10, 100 gives 20 and 101 gives 40.
    /// </summary>
    [Theory]
    [InlineData(50, 10)]
    [InlineData(100, 20)]
    [InlineData(101, 40)]
    public void J18_FinaleLocksItsRowReportsAndSpawnsRewardsByMeatWasted(int meatWasted, int rewards)
    {
        Settle("2", "40");
        // The finale's row is reset to lock 1 so the following assertion shows that the finale
        // writes 2 during its first frame.
        Query("UPDATE minorlevel SET lock=1 WHERE level=40 and majorhurdles=2");
        scene.gameManager.GetComponent<PlayerCache>()._playerData.TheAmountOfMeat = meatWasted;
        GameObject finale = Scene.Obj("Finale", CurrentLevel().transform);
        finale.SetActive(false);
        Produce produce = finale.AddComponent<Produce>();
        produce.obj = Enumerable.Range(0, 3).Select(i => Scene.Obj("Reward " + i, finale.transform)).ToArray();
        produce.objs = Enumerable.Range(0, 3).Select(i => Scene.Obj("Pile " + i, finale.transform)).ToArray();
        finale.SetActive(true);
        Host.Step();
        Assert.Equal("2", Cell("SELECT lock FROM minorlevel WHERE level=40 and majorhurdles=2"));
        Host.Run(8);
        Assert.Equal(rewards, produce.objs.Sum(p => p.transform.childCount));
    }
}
