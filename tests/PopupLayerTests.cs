/*
 * Checks how MaskLayer shows, queues, cleans and removes popups on a layer built from bare
 * GameObjects, calling Host.Step after each change so that queued work and destruction happen
 * before the asserts. Host is static state shared by every test. Parallel runs are therefore
 * disabled, and each test resets Host on entry and exit.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>J2: the popup layer shows, queues, cleans and removes popups and hides its mask.</summary>
public class PopupLayerTests : System.IDisposable
{
    public PopupLayerTests() { Host.Reset(); }
    public void Dispose() { Host.Reset(); }

    /// <summary>
    /// Builds a popup template whose rebounding text field points at a Text on a child, so tests
    /// can read the shown message back.
    /// </summary>
    static GameObject Popup(string name)
    {
        GameObject popup = new GameObject(name);
        GameObject label = new GameObject("Text");
        label.transform.SetParent(popup.transform);
        popup.AddComponent<rebounding>().text = label.AddComponent<Text>();
        return Host.Prefab(popup);
    }

    static MaskLayer Layer()
    {
        GameObject layer = new GameObject("MaskLayer");
        // The layer stays inactive until Container and both templates are set, because Unity
        // defers Awake and OnEnable of a component added to an inactive object until activation.
        layer.SetActive(false);
        GameObject container = new GameObject("Container");
        container.transform.SetParent(layer.transform);
        MaskLayer mask = layer.AddComponent<MaskLayer>();
        mask.Container = container.transform;
        mask.UIRebounding = Popup("rebounding");
        mask.UIGameOver = Popup("gameOver");
        layer.SetActive(true);
        Host.Step();
        return mask;
    }

    static Hashtable Text(string text) { Hashtable h = new Hashtable(); h.Add("textS", text); return h; }

    [Fact]
    public void J2_ShowsQueuesCleansAndHidesTheMask()
    {
        MaskLayer mask = Layer();
        Assert.False(mask.gameObject.activeSelf);

        GameObject shown = mask.ShowAlert(kAlertTypes.Rebounding, Text("first"));
        Host.Step();
        Assert.True(mask.gameObject.activeSelf);
        Assert.Equal("first", shown.GetComponent<rebounding>().text.text);
        Assert.Equal(kAlertTypes.Rebounding, shown.GetComponent<UIAlertLayer>().Type);

        mask.ShowOnlyAlert(kAlertTypes.Rebounding, Text("second"));
        Assert.Single(mask.Windows);

        // Only the first queued item opens beside the existing popup, at index 1; the second item
        // waits.
        mask.showAlertQueue(new AlertQueueItem(kAlertTypes.GameOver, Text("queued 1")));
        mask.showAlertQueue(new AlertQueueItem(kAlertTypes.Rebounding, Text("queued 2")));
        Host.Step();
        Assert.Equal(2, mask.Windows.Count);
        GameObject firstQueued = mask.Windows[1];
        Assert.Equal("queued 1", firstQueued.GetComponent<rebounding>().text.text);

        // Closing destroys it, which Unity's overloaded == reports as null, and the waiting item
        // takes its slot, so the count stays 2.
        firstQueued.GetComponent<UIAlertLayer>().onClose();
        Host.Step();
        Assert.True(firstQueued == null);
        Assert.Equal(2, mask.Windows.Count);
        Assert.Equal("queued 2", mask.Windows[1].GetComponent<rebounding>().text.text);

        mask.ShowAlert(kAlertTypes.GameOver, Text("kept"));
        // Before this call there are three windows: the Rebounding popup, the queued Rebounding
        // one and the new GameOver. CleanAlert(GameOver) leaves only the GameOver one, and the
        // layer stays visible.
        mask.CleanAlert(kAlertTypes.GameOver);
        Host.Step();
        Assert.Single(mask.Windows);
        Assert.Equal(kAlertTypes.GameOver, mask.Windows[0].GetComponent<UIAlertLayer>().Type);
        Assert.True(mask.gameObject.activeSelf);

        mask.RemoveOnlyAlert(kAlertTypes.GameOver);
        Host.Step();
        Assert.Empty(mask.Windows);
        Assert.Equal(0, mask.Container.childCount);
        Assert.False(mask.gameObject.activeSelf);
    }

    [Fact]
    public void J2_RestoreEmptiesTheLayerTheMaskFollowsItsPopupsAndASceneLoadKeepsOnlyWhatIsKept()
    {
        MaskLayer mask = Layer();
        mask.showAlertWithList(new System.Collections.Generic.List<AlertQueueItem> { new AlertQueueItem(kAlertTypes.GameOver, Text("a")), new AlertQueueItem(kAlertTypes.Rebounding, Text("b")) });
        Host.Step();
        Assert.Single(mask.Windows);
        mask.SetMaskActive(false);
        Assert.False(mask.gameObject.activeSelf);
        mask.SetMaskActive(true);
        Assert.True(mask.gameObject.activeSelf);

        // Restore clears the windows, the queue and the container's children. Afterwards
        // SetMaskActive(true) does not show a layer that has no popups.
        mask.Restore();
        Host.Step();
        Assert.Empty(mask.Windows);
        Assert.Empty(mask.AlertQueueList);
        Assert.Equal(0, mask.Container.childCount);
        mask.SetMaskActive(true);
        Assert.False(mask.gameObject.activeSelf);

        GameObject kept = new GameObject("kept");
        Object.DontDestroyOnLoad(kept);
        // ShowLevel loads scene 2, which destroys the layer; only the object marked
        // DontDestroyOnLoad survives.
        mask.ShowLevel();
        Host.Step();
        Assert.Equal(2, UnityEngine.SceneManagement.SceneManager.loadedScene);
        Assert.True(mask == null);
        Assert.True(kept != null);
    }
}
