/*
 * Builds the object tree that the game's scripts expect, then registers the level, hand and mouth
 * prefabs under their Resources paths. It creates a camera, a GameManager with profile, audio,
 * hint images and fireworks, and a MainUI with the home page, tutorial and level holder. It also
 * creates a popup layer whose prefab fields point at popups built here. The three roots are
 * deactivated right after they are created and only switched on at the end, so components added
 * and fields set in between wait until then for Awake. The small helpers give every object a
 * RectTransform and every sprite a named 1×1 texture.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// What the game's Unity scene would hold, built on the stand-in: GameManager with its profile,
/// sounds and hint images, the camera, MainUI with the home page and the level holder, and the popup
/// layer with its prefabs; the levels of every chapter (one layout for all), the hand and the mouth
/// prefabs are registered in Resources. Everything
/// is built inactive, its fields set, then made active, as Unity loads a scene.
/// </summary>
public class Scene
{
    public GameManager gameManager;
    public MainUIManager mainUI;
    public MaskLayer mask;
    public HomePage homePage;
    public LevelManager levelManager;

    public static GameObject Obj(string name, Transform parent = null, params Type[] components)
    {
        // The RectTransform is passed to the constructor, so every object built here has one.
        GameObject go = new GameObject(name, typeof(RectTransform));
        foreach (Type t in components) go.AddComponent(t);
        // worldPositionStays is false, so local positions set later are taken as given.
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// The texture name makes the sprite recognisable; the pivot is the bottom-left corner.
    /// </summary>
    public static Sprite Art(string name) { return Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), Vector2.zero); }

    /// <summary>
    /// Arts("home_zh_", 5) gives sprites home_zh_0 to home_zh_4.
    /// </summary>
    public static Sprite[] Arts(string prefix, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++) sprites[i] = Art(prefix + i);
        return sprites;
    }

    public static Button Button(string name, Transform parent)
    {
        return Obj(name, parent, typeof(Image), typeof(Animator)).AddComponent<Button>();
    }

    public static Text Label(string name, Transform parent) { return Obj(name, parent).AddComponent<Text>(); }

    /// <summary>Builds the scene and starts it; extraPopups may set more popup prefabs on the mask first.</summary>
    public static Scene Build(Action<MaskLayer> extraPopups = null)
    {
        Scene scene = new Scene();
        // The MainCamera tag is what lets Camera.main find it, as define.IsInView and other
        // callers of Camera.main need.
        new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";

        GameObject manager = Obj("GameManager");
        // Switched off before its components are added, so their Awake waits for SetActive(true)
        // below.
        manager.SetActive(false);
        GameManager gm = scene.gameManager = manager.AddComponent<GameManager>();
        manager.AddComponent<PlayerCache>();
        // PlayerCore is fetched, not added, so it must already exist on the object once
        // PlayerCache is added.
        gm.playerCore = manager.GetComponent<PlayerCore>();
        gm.Music = manager.AddComponent<AudioSource>();
        gm.BGMMixer = new AudioMixer("VolumeMaster") { name = "BGMMixer" };
        gm.BGMMusic = new AudioMixer("VolumeMaster") { name = "BGMMusic" };
        gm.Musics = new AudioClip[10];
        for (int i = 0; i < gm.Musics.Length; i++) gm.Musics[i] = new AudioClip { name = "sound_" + i };
        gm.spS = Arts("nextLevel_", 2);
        gm._sp = Art("bubble");
        gm.cursorTexture = new Texture2D(1, 1) { name = "cursor" };
        gm.MinorCheckpointRecordNume = 100;
        Transform hints = Obj("MaskManager", manager.transform).transform;
        foreach (string n in new[] { "Image", "Image (1)", "Image (2)", "Image (3)" }) Obj(n, hints, typeof(Image));
        gm.reachAStandard = Obj("reachAStandard", manager.transform, typeof(Fireworks));
        // Fireworks.WayFireworks switches on children from index 1 onward, so of these three only
        // firework 1 and firework 2 are shown.
        for (int i = 0; i < 3; i++) Obj("firework " + i, gm.reachAStandard.transform);

        // dbAccess sits on MainUI; TheLuckyRoller and Program reach the database through this
        // object.
        GameObject main = gm.MainUI = Obj("MainUI", null, typeof(dbAccess), typeof(MapEvent));
        main.SetActive(false);
        MainUIManager ui = scene.mainUI = gm.UIMain = main.AddComponent<MainUIManager>();
        ui.MainInterfaceObj = Obj("HomePage", main.transform);
        HomePage home = scene.homePage = ui.MainInterfaceObj.AddComponent<HomePage>();
        home.imagesSpriteZ = Arts("home_zh_", 5);
        home.imagesSpriteY = Arts("home_en_", 5);
        ui.getthecheesetosickbayObj = Obj("Skins", main.transform);
        ui.MinorLevelSelectionObj = Obj("MinorLevelSelection", main.transform);
        ui.LevelObj = Obj("LevelObj", main.transform);
        LevelManager level = scene.levelManager = ui.LevelObj.AddComponent<LevelManager>();
        // Level instances are placed under this holder; Program reads its first and last children.
        level.level = Obj("level", ui.LevelObj.transform, typeof(ToDelete));
        level.imageOBJ = Obj("LevelImages", ui.LevelObj.transform);
        Obj("Image", level.imageOBJ.transform, typeof(Image));
        Obj("Image (1)", level.imageOBJ.transform, typeof(Image));
        Transform tutorial = Obj("Tutorial", ui.LevelObj.transform).transform;
        home.startGame = Button("Start", tutorial);
        home.imagess = new GameObject[5];
        for (int i = 0; i < 5; i++) home.imagess[i] = Obj("Tutorial " + i, tutorial, typeof(Image));
        // All five tutorial images start hidden.
        for (int i = 0; i < 5; i++) home.imagess[i].SetActive(false);
        Obj("Frame", ui.LevelObj.transform);
        level.imagesSpriteZ = Arts("level_zh_", 2);
        level.imagesSpriteY = Arts("level_en_", 2);

        GameObject layer = Obj("PopupLayer");
        layer.SetActive(false);
        MaskLayer mask = scene.mask = gm.maskLayer = layer.AddComponent<MaskLayer>();
        mask.Container = Obj("Container", layer.transform).transform;
        mask.UISet = SetPopup();
        mask.UIArticleLevel = ArticlePopup();
        mask.UIScreenShot = ScreenShotPopup();
        mask.UIRebounding = ReboundingPopup();
        // Runs after the four standard popups are set and before activation, so it can replace
        // them or set more.
        extraPopups?.Invoke(mask);

        // Chapter 1 gets 60 levels, chapter 2 gets 40 and chapter -1 gets 10; for example (2, 40)
        // ends with Prefabs/Level2/level_40. Every level has the same layout.
        foreach (var chapter in new[] { (1, 60), (2, 40), (-1, 10) })
            for (int n = 1; n <= chapter.Item2; n++) Host.Prefab(LevelPrefab(n), "Prefabs/Level" + chapter.Item1 + "/level_" + n);
        // Three hand skins and three mouths: hand_0 to hand_2 and person_0 to person_2.
        for (int n = 0; n < 3; n++)
        {
            Host.Prefab(HandSkin("hand_" + n), "Prefabs/Hand/hand_" + n);
            Host.Prefab(Obj("person_" + n, null, typeof(Image)), "Prefabs/mouth/person_" + n);
        }

        // GameManager's object is switched on first, so its components wake before those on MainUI
        // and the popup layer.
        manager.SetActive(true);
        main.SetActive(true);
        layer.SetActive(true);
        return scene;
    }

    /// <summary>The in-level HUD: its restart and next-level buttons sit four levels below it.</summary>
    public static GameObject SetPopup()
    {
        GameObject root = Host.Prefab(Obj("set"));
        NewSetWay hud = root.AddComponent<NewSetWay>();
        hud.Flexible = Obj("Flexible", root.transform);
        hud.Flexible1 = Obj("Gear", hud.Flexible.transform);
        // The buttons sit under Panel under Flexible, which puts them four levels below the root.
        Transform buttons = Obj("Buttons", Obj("Panel", hud.Flexible.transform).transform).transform;
        hud.Restart = Button("Restart", buttons);
        hud.TheNextLevel = Button("TheNextLevel", buttons);
        hud.Music = Button("Music", buttons);
        hud.ChooseClose = Button("ChooseLevel", buttons);
        hud.Turntable = Button("Turntable", buttons);
        hud.FlexibleButton = Button("FlexibleButton", root.transform);
        // The two anchors are placed at local x -3 and x 3.
        hud.Pos = new[] { Obj("Left", root.transform), Obj("Right", root.transform) };
        hud.Pos[0].transform.localPosition = new Vector3(-3, 0, 0);
        hud.Pos[1].transform.localPosition = new Vector3(3, 0, 0);
        return root;
    }

    public static GameObject ArticlePopup()
    {
        GameObject root = Host.Prefab(Obj("ArticleLevel"));
        // Program's Title joins these two labels in this order, Title then Name, with " / ".
        root.AddComponent<ArticleLevel>().Article = new[] { Label("Title", root.transform), Label("Name", root.transform) };
        return root;
    }

    public static GameObject ScreenShotPopup()
    {
        GameObject root = Host.Prefab(Obj("ScreenShot"));
        ScreenShot shot = root.AddComponent<ScreenShot>();
        shot.obj = new[] { Obj("Shot", root.transform).AddComponent<Image>(), Obj("Shot (1)", root.transform).AddComponent<Image>() };
        // This is the button that Program clicks to load the next level.
        shot.TheNextLevel = Button("TheNextLevel", root.transform);
        shot.ScreenShotOBj = Button("Share", root.transform);
        return root;
    }

    public static GameObject ReboundingPopup()
    {
        GameObject root = Host.Prefab(Obj("Rebounding"));
        root.AddComponent<rebounding>().text = Label("Text", root.transform);
        return root;
    }

    public static GameObject HandSkin(string name)
    {
        GameObject skin = Host.Prefab(Obj(name, null, typeof(Animator)));
        // The child named "0" carries the skin's animatioControl.
        Obj("0", skin.transform, typeof(animatioControl));
        return skin;
    }

    /// <summary>A level: the hand holding the rope of meat, the mouth and the destination.</summary>
    public static GameObject LevelPrefab(int number)
    {
        GameObject root = Host.Prefab(Obj("level_" + number));
        // HandWay on this object is what Program taps to release the rope.
        GameObject hand = Obj("HandObj", root.transform, typeof(Rigidbody2D), typeof(BoxCollider2D));
        Obj("Hand", hand.transform, typeof(Image));
        HandWay handWay = hand.AddComponent<HandWay>();
        handWay._move1 = Obj("Move1", root.transform).transform;
        handWay._move2 = Obj("Move2", root.transform).transform;
        // Move1 is placed at (1, 3) and Move2 at (-1, 3).
        handWay._move1.localPosition = new Vector3(1, 3, 0);
        handWay._move2.localPosition = new Vector3(-1, 3, 0);
        GameObject rope = Obj("Rope", root.transform, typeof(LineRenderer), typeof(UseLineRenderer));
        // The links are spaced 0.3 apart below y 3, so chain 1 sits at 2.7 and chain 6 at 1.2.
        // Their "Level" tag is what magnetic's trigger checks for. UseLineRenderer draws its line
        // through them in child order.
        for (int i = 1; i <= 6; i++)
        {
            GameObject link = Obj("chain " + i, rope.transform, typeof(Rigidbody2D), typeof(CircleCollider2D));
            link.tag = Tag.Level;
            link.transform.localPosition = new Vector3(0, 3 - i * 0.3f, 0);
            // Only chain 1 gets a HingeJoint2D, so GetComponentInChildren in UseLineRenderer finds
            // this one as layDown.
            if (i == 1) link.AddComponent<HingeJoint2D>();
        }
        GameObject mouth = Obj("Mouth", root.transform, typeof(BoxCollider));
        Obj("Lips", mouth.transform, typeof(Animator));
        mouth.AddComponent<MouthMove>();
        // Program sends OnTriggerEnter2D to this object, and the Destination component on it
        // receives that call.
        GameObject destination = Obj("Destination", root.transform, typeof(PolygonCollider2D));
        Obj("0", destination.transform);
        destination.AddComponent<Destination>();
        return root;
    }
}
