using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each test starts from an empty stand-in world with its own data folder (profile and database),
/// and leaves the world empty again.
/// </summary>
public abstract class World : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "meat-drop-test-" + Guid.NewGuid().ToString("N"));
    protected Scene scene;

    /// <summary>The game's static fields as a fresh start of the app has them; tests run in any order.</summary>
    static readonly (FieldInfo field, object value)[] freshStatics = typeof(GameManager).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => { RuntimeHelpers.RunClassConstructor(t.TypeHandle); return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly); })
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, Fresh(f.GetValue(null)))).ToArray();

    static object Fresh(object value) { return value is Array array ? array.Clone() : value; }

    protected World()
    {
        Host.Reset();
        foreach (var (field, value) in freshStatics) field.SetValue(null, Fresh(value));
        Application.persistentDataPath = dataPath;
    }

    /// <summary>Fails the test when a script threw where Unity would only have logged it.</summary>
    public void Dispose()
    {
        string[] failures = Debug.Messages.Where(m => m.StartsWith("Error: ") && !m.StartsWith("Error: Unity-") && !expectedErrors.Any(m.Contains)).ToArray();
        Host.Reset();
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
        Xunit.Assert.Empty(failures);
    }

    /// <summary>Parts of logged errors that a test expects the game's code to cause.</summary>
    protected readonly System.Collections.Generic.List<string> expectedErrors = new System.Collections.Generic.List<string>();

    /// <summary>Builds the scene and plays its first second.</summary>
    protected Scene Start(Action<MaskLayer> extraPopups = null)
    {
        scene = Scene.Build(extraPopups);
        Host.Run(1);
        return scene;
    }

    protected static void Tap(Button button) { button.OnPointerClick(new PointerEventData(EventSystem.current)); }

    protected T Popup<T>() where T : UIAlertLayer
    {
        GameObject w = scene.mask.Windows.FirstOrDefault(x => x != null && x.GetComponent<T>() != null);
        return w == null ? null : w.GetComponent<T>();
    }

    protected kAlertTypes[] Popups() { return scene.mask.Windows.Select(w => w.GetComponent<UIAlertLayer>().Type).ToArray(); }

    protected GameObject CurrentLevel() { return scene.levelManager.level.transform.GetChild(scene.levelManager.level.transform.childCount - 1).gameObject; }

    protected ArrayList Query(string sql)
    {
        dbAccess db = new GameObject("query").AddComponent<dbAccess>();
        db.OpenDB("test3.db");
        ArrayList rows = db.SingleSelectWhere(sql);
        db.CloseDB();
        return rows;
    }

    protected string Cell(string sql) { return ((string[])Query(sql)[0])[0]; }

    protected SaveDataPlayer Saved()
    {
        return JsonConvert.DeserializeObject<SaveDataPlayer>(File.ReadAllText(Path.Combine(dataPath, PlayerCore.PROFILE)));
    }

    protected void SaveProfile(SaveDataPlayer data)
    {
        Directory.CreateDirectory(dataPath);
        File.WriteAllText(Path.Combine(dataPath, PlayerCore.PROFILE), JsonConvert.SerializeObject(data));
    }

    protected static float Volume(UnityEngine.Audio.AudioMixer mixer)
    {
        mixer.GetFloat("VolumeMaster", out float v);
        return v;
    }
}
