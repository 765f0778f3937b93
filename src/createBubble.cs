/*
 * Repeatedly spawns a fresh copy of every bubble template under pos. After each round it publishes
 * the first child of the newest copy not tagged "X" as Bubble.target.
 */
using UnityEngine;

public class createBubble : MonoBehaviour
{
    public GameObject pos;
    public GameObject[] data;

    public float createe_speed;
    // Start is called before the first frame update
    void Start()
    {
        createWay();
    }

    /// <summary>
    /// Static, so every createBubble instance writes into the same two slots, and whichever spawner
    /// ran last decides Bubble.target.
    /// </summary>
    private static GameObject[] newest = new GameObject[2];
    //气泡生成
    public void createWay()
    {
        // Each round waits createe_speed, clones every template at its own world position, then
        // calls createWay again, so spawning repeats indefinitely. At least one template must lack
        // the "X" tag, or newest[1] is still null on the first round.
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
        {
            foreach (GameObject template in data)
            {
                GameObject bubble = Instantiate(template);
                bubble.transform.position = template.transform.position;
                bubble.transform.SetParent(pos.transform, true);
                bubble.SetActive(true);
                if (bubble.tag == "X")
                {
                    newest[0] = bubble;
                }
                else
                {
                    newest[1] = bubble;
                }
            }
            Bubble.target = newest[1].transform.GetChild(0);
            createWay();
        }, createe_speed));
    }
    // Update is called once per frame
    void Update()
    {

    }
}
