/*
 * Builds the menu popup prefabs in code and assigns them to the mask's UI fields in Add. Each
 * prefab is a Host prefab carrying the child names, order and components its script looks up.
 * Paged screens get a content holder with one starting page, plus a PageTemplate outside it. Each
 * page starts with one inactive item, which MenuTests skips when counting the items a screen adds.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>The menu popups' prefabs, laid out as their scripts look them up.</summary>
public static class MenuPopups
{
    static GameObject Obj(string name, Transform parent, params System.Type[] types) { return Scene.Obj(name, parent, types); }

    /// <summary>
    /// Used directly as a Start setup and from other setups, so every screen test gets the same
    /// layout.
    /// </summary>
    public static void Add(MaskLayer mask)
    {
        mask.UISelectLargeCheckpoint = SelectLargeCheckpoint();
        mask.UIChooseLevels = ChooseLevels();
        mask.UIChooseLevels1 = ChooseLevels1();
        mask.UIIllustratedHandbook = IllustratedHandbook();
        mask.UIMapBounced = MapBounced();
        mask.UIMapBouncedT = MapBouncedT();
        mask.UIIntegratedPeripherals = IntegratedPeripherals();
        mask.UIBuy = Buy();
    }

    /// <summary>
    /// Switch buttons carry an Icon child with an Image.
    /// </summary>
    static Button Switch(string name, Transform parent)
    {
        Button b = Scene.Button(name, parent);
        Obj("Icon", b.transform, typeof(Image));
        return b;
    }

    /// <summary>Chapter pages "1" and "2" under SelectLargeCheckpoint/Conent.</summary>
    public static GameObject SelectLargeCheckpoint()
    {
        GameObject root = Host.Prefab(Obj("SelectLargeCheckpoint", null));
        SelectLargeCheckpoint select = root.AddComponent<SelectLargeCheckpoint>();
        // FScrollPage sits on an inner object of the same name, and the chapter pages live under
        // its Conent child, which J8 reaches through Drage.transform.
        GameObject pages = Obj("SelectLargeCheckpoint", root.transform);
        select.Drage = pages.AddComponent<FScrollPage.FScrollPage>();
        Transform content = Obj("Conent", pages.transform).transform;
        for (int i = 1; i <= 2; i++)
        {
            // Pages are named "1" and "2", each with an Image, a Button and a game script, a Name
            // label and an Image child that J8 checks as chapter 2's lock.
            GameObject page = Obj(i.ToString(), content, typeof(Image), typeof(Button), typeof(game));
            Scene.Label("Name", page.transform);
            Obj("Image", page.transform, typeof(Image));
        }
        select.TheLeftButton = Scene.Button("Left", root.transform);
        select.TheRightButton = Scene.Button("Right", root.transform);
        select.GoBack = Scene.Button("GoBack", root.transform);
        select.Set = Scene.Button("Set", root.transform);
        select.IllustratedHandbook = Scene.Button("Album", root.transform);
        select.Music = Switch("Music", root.transform);
        select.SoundEffect = Switch("SoundEffect", root.transform);
        // _text[0] and _text[1] receive the Setup and Album captions that J8 asserts.
        select._text = new[] { Scene.Label("SetLabel", root.transform), Scene.Label("AlbumLabel", root.transform) };
        select.Hint = Obj("Hint", root.transform);
        return root;
    }

    /// <summary>
    /// A level item is a Text label plus three hidden images; J9 checks which image each level
    /// turns on. The item itself starts hidden.
    /// </summary>
    static GameObject LevelButton(Transform parent)
    {
        GameObject item = Obj("Level", parent, typeof(Image), typeof(Button));
        Scene.Label("Text", item.transform);
        foreach (string n in new[] { "Image", "Image (1)", "Image (2)" }) Obj(n, item.transform, typeof(Image)).SetActive(false);
        item.SetActive(false);
        return item;
    }

    /// <summary>
    /// A page keeps its level items under a child named GameObject, whose first child is the hidden
    /// LevelButton.
    /// </summary>
    static GameObject LevelPage(string name, Transform parent)
    {
        GameObject page = Obj(name, parent);
        LevelButton(Obj("GameObject", page.transform).transform);
        return page;
    }

    public static GameObject ChooseLevels()
    {
        GameObject root = Host.Prefab(Obj("ChooseLevels", null));
        ChooseLevels choose = root.AddComponent<ChooseLevels>();
        // Content starts with only page "0", and obj1 is the PageTemplate outside the scroller. J9
        // finds 3 pages for chapter 1 and 2 for chapter 2.
        GameObject pages = Obj("Pages", root.transform, typeof(FScrollPage.FScrollPage));
        choose.pos1 = Obj("Content", pages.transform);
        LevelPage("0", choose.pos1.transform);
        choose.obj1 = LevelPage("PageTemplate", root.transform);
        choose.goBack = Scene.Button("GoBack", root.transform);
        choose.Hint = Obj("Hint", root.transform);
        return root;
    }

    public static GameObject ChooseLevels1()
    {
        GameObject root = Host.Prefab(Obj("ChooseLevels1", null));
        ChooseLevels1 choose = root.AddComponent<ChooseLevels1>();
        choose.pos1 = Obj("Content", root.transform);
        // ChooseLevels1 lays its items directly under Content, with obj as the item template; J9
        // counts 10 of them.
        choose.obj = LevelButton(root.transform);
        choose.goBack = Scene.Button("GoBack", root.transform);
        return root;
    }

    /// <summary>
    /// An album entry carries the labels and the "0" Image that J10 reads: 3_ holds the caption and
    /// 3_1 is shown instead for entry 0.
    /// </summary>
    static GameObject Entry(Transform parent)
    {
        GameObject entry = Obj("Entry", parent, typeof(Image), typeof(Button));
        foreach (string n in new[] { "5_", "Text", "Text1", "3_", "4_", "3_1", "4_1" }) Scene.Label(n, entry.transform);
        Obj("0", entry.transform, typeof(Image));
        entry.SetActive(false);
        return entry;
    }

    static GameObject EntryPage(string name, Transform parent)
    {
        GameObject page = Obj(name, parent);
        Entry(Obj("Grid", page.transform).transform);
        return page;
    }

    public static GameObject IllustratedHandbook()
    {
        GameObject root = Host.Prefab(Obj("IllustratedHandbook", null));
        IllustratedHandbook book = root.AddComponent<IllustratedHandbook>();
        GameObject pages = Obj("Pages", root.transform, typeof(FScrollPage.FScrollPage));
        book.Pos = Obj("Content", pages.transform);
        EntryPage("k_1", book.Pos.transform);
        book.Obj = EntryPage("PageTemplate", root.transform);
        book.GoBack = Scene.Button("GoBack", root.transform);
        book.Checkgold = Scene.Label("Gold", root.transform);
        book.Hint = Obj("Hint", root.transform);
        return root;
    }

    /// <summary>
    /// MapBounced and MapBouncedT copy an entry's caption and sprite into this Card, which J10
    /// finds as child 0.
    /// </summary>
    static GameObject Card(Transform root)
    {
        GameObject card = Obj("Card", root);
        foreach (string n in new[] { "3_", "4_", "3_1", "4_1" }) Scene.Label(n, card.transform);
        Obj("0", card.transform, typeof(Image));
        return card;
    }

    public static GameObject MapBounced()
    {
        GameObject root = Host.Prefab(Obj("MapBounced", null));
        Card(root.transform);
        root.AddComponent<MapBounced>().cancel = Scene.Button("Cancel", root.transform);
        return root;
    }

    public static GameObject MapBouncedT()
    {
        GameObject root = Host.Prefab(Obj("MapBouncedT", null));
        Card(root.transform);
        MapBouncedT unlock = root.AddComponent<MapBouncedT>();
        unlock.cancel = Scene.Button("Cancel", root.transform);
        unlock.play = Scene.Button("Play", root.transform);
        // text[0] is the label J10 asserts as FREE; the other three labels fill out the array the
        // script fills.
        unlock.text = new[] { Scene.Label("Free", root.transform), Scene.Label("CancelText", root.transform), Scene.Label("En", root.transform), Scene.Label("Zh", root.transform) };
        return root;
    }

    /// <summary>
    /// Skin template: DataNumberConentItem with an Image, name, price and Text labels, and Image1.
    /// J11 and J12 show Image1 active on a skin not yet owned and hidden once owned.
    /// </summary>
    static GameObject Skin(string name, Transform parent)
    {
        GameObject item = Obj(name, parent, typeof(Image), typeof(Button), typeof(DataNumberConentItem));
        Obj("Image", item.transform, typeof(Image));
        foreach (string n in new[] { "name", "price", "Text" }) Scene.Label(n, item.transform);
        Obj("Image1", item.transform, typeof(Image));
        item.SetActive(false);
        return item;
    }

    static Slider Slider(string name, Transform parent)
    {
        Slider slider = Obj(name, parent).AddComponent<Slider>();
        // Sliders start at 1; J11 sees Music snap back to 1 after being set to 0.6.
        slider.value = 1;
        Obj("GameObject", slider.transform);
        return slider;
    }

    /// <summary>The skins screen: pages HandDataNumber, MeatDataNumber and PersonDataNumber.</summary>
    public static GameObject IntegratedPeripherals()
    {
        GameObject root = Host.Prefab(Obj("IntegratedPeripherals", null));
        IntegratedPeripherals skins = root.AddComponent<IntegratedPeripherals>();
        // Index i lines up across pages, Pos and Obj: 0 hands, 1 meat, 2 person. J11 relies on
        // this when scrolling Pos[1] changes MeatDataNumberFake.
        string[] pages = { "HandDataNumber", "MeatDataNumber", "PersonDataNumber" };
        skins.Obj = new GameObject[3];
        skins.Pos = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject page = Obj(pages[i], root.transform, typeof(FScrollPage.FScrollPage));
            skins.Pos[i] = Obj("Conent", page.transform, typeof(DataNumberConent));
            skins.Obj[i] = Skin("Template " + pages[i], root.transform);
        }
        skins.GoBack = Scene.Button("GoBack", root.transform);
        skins.Music = Slider("Music", root.transform);
        skins.SoundEffect = Slider("SoundEffect", root.transform);
        skins.Checkgold = Scene.Label("Gold", root.transform);
        return root;
    }

    public static GameObject Buy()
    {
        GameObject root = Host.Prefab(Obj("Buy", null));
        Buy buy = root.AddComponent<Buy>();
        // TextDataS[1] is the price label that J12 asserts as 200$; shut confirms the purchase and
        // shut1 cancels it.
        buy.TextDataS = new[] { Scene.Label("Name", root.transform), Scene.Label("Price", root.transform) };
        buy.shut = Scene.Button("Confirm", root.transform);
        buy.shut1 = Scene.Button("Cancel", root.transform);
        return root;
    }
}
