/*
 * Plays one round end to end: it picks a data folder, builds the scene and lets the host run, then
 * taps the level's hand, drops the rope's last link into the destination trigger, and clicks the
 * screenshot popup's next-level button, printing the state after each step. Between steps it
 * compares the minorlevel lock rows and reads back the saved profile. The helpers all read the
 * static scene field, so Build must run before any of them is called.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: plays the host's part for one short round. The game starts on the saved level, the
/// player taps the hand, the meat reaches the mouth, the level is passed, and the next level loads.
/// </summary>
public static class Program
{
    static Scene scene;

    public static void Main(string[] args)
    {
        // Without an argument each run gets a new GUID folder and so starts with no profile and no
        // database; passing a folder reuses its saved game.
        Application.persistentDataPath = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "meat-drop-" + Guid.NewGuid().ToString("N"));
        // Checked before Build, because PlayerCore's Awake writes the profile when it is missing,
        // so afterwards the file would always exist.
        bool firstStart = !File.Exists(Path.Combine(Application.persistentDataPath, PlayerCore.PROFILE));
        Console.WriteLine("Data folder: " + Application.persistentDataPath + (firstStart ? " (first start)" : " (saved game)"));

        scene = Scene.Build();
        Host.Run(1);
        Console.WriteLine("Started: chapter " + MainUIManager.LargeCheckpointRecord + ", level " + CurrentLevel()
            + "; home page shown: " + scene.homePage.gameObject.activeSelf + "; popups: " + Popups());
        Console.WriteLine("Title: " + Title());

        GameObject level = scene.levelManager.level.transform.GetChild(0).gameObject;
        // Child 0 of the level holder is taken as the level instance, with the HandObj, Rope and
        // Destination children that LevelPrefab gives it.
        level.transform.Find("HandObj").GetComponent<HandWay>().OnPointerDown(new PointerEventData(EventSystem.current));
        // layDown is the rope's HingeJoint2D that UseLineRenderer publishes; a disabled joint
        // means the rope was let go.
        Console.WriteLine("Tapped the hand: the rope " + (GameManager.layDown.enabled ? "still holds" : "is released"));

        string[] before = MinorLevelLocks();
        // Rope's children are chain 1 to chain 6, so index 5 is chain 6, the lowest link.
        GameObject meat = level.transform.Find("Rope").GetChild(5).gameObject;
        // SendMessage calls the trigger handler directly, so the physics step is not needed.
        level.transform.Find("Destination").gameObject.SendMessage("OnTriggerEnter2D", meat.GetComponent<Collider2D>());
        Host.Run(3);
        string[] after = MinorLevelLocks();
        // Rows are matched by index, so this relies on the select returning the same rows in the
        // same order both times.
        for (int i = 0; i < after.Length; i++)
            if (before[i] != after[i]) Console.WriteLine("minorlevel row changed: " + after[i]);
        Console.WriteLine("Saved progress: " + SavedProgress());
        Console.WriteLine("Level passed; popups: " + Popups());

        // First throws if no open window's name starts with ScreenShot.
        Button next = scene.mask.Windows.First(w => w.name.StartsWith("ScreenShot")).GetComponent<ScreenShot>().TheNextLevel;
        next.OnPointerClick(new PointerEventData(EventSystem.current));
        Host.Run(1);
        Console.WriteLine("Next level: chapter " + MainUIManager.LargeCheckpointRecord + ", level " + CurrentLevel() + "; popups: " + Popups());
        Console.WriteLine("Title: " + Title());
        Console.WriteLine("Ads asked of the Android activity, which is not here: " + Debug.Messages.Count(m => m.StartsWith("Error: Unity-ShowAD")));
    }

    /// <summary>
    /// The last child is the level added most recently.
    /// </summary>
    static string CurrentLevel() { return scene.levelManager.level.transform.GetChild(scene.levelManager.level.transform.childCount - 1).name; }

    static string Popups() { return string.Join(", ", scene.mask.Windows.Select(w => w.GetComponent<UIAlertLayer>().Type)); }

    static string Title()
    {
        // Gives "(none)" when no open window has an ArticleLevel.
        GameObject article = scene.mask.Windows.FirstOrDefault(w => w.GetComponent<ArticleLevel>() != null);
        return article == null ? "(none)" : string.Join(" / ", article.GetComponent<ArticleLevel>().Article.Select(t => t.text));
    }

    static string[] MinorLevelLocks()
    {
        dbAccess db = scene.mainUI.GetComponent<dbAccess>();
        db.OpenDB("test3.db");
        ArrayList rows = db.SingleSelectWhere("SELECT majorhurdles, level, lock FROM minorlevel");
        db.CloseDB();
        // Each row is a string array from dbAccess, with its columns in the order of the select.
        return rows.Cast<string[]>().Select(r => "chapter " + r[0] + " level " + r[1] + " lock " + r[2]).ToArray();
    }

    static string SavedProgress()
    {
        string json = File.ReadAllText(Path.Combine(Application.persistentDataPath, PlayerCore.PROFILE));
        SaveDataPlayer saved = Newtonsoft.Json.JsonConvert.DeserializeObject<SaveDataPlayer>(json);
        return "chapter " + saved.LargeCheckpointRecordName + ", level " + saved.MinorCheckpointRecordName;
    }
}
