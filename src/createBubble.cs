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
    private static GameObject[] data1 = new GameObject[2];
    //气泡生成
    public void createWay()
    {
        // Each round waits createe_speed, clones every template at its own world position, then
        // calls createWay again, so spawning repeats indefinitely. At least one template must lack
        // the "X" tag, or data1[1] is still null on the first round.
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate ()
        {
            foreach (GameObject aa in data)
            {
                GameObject a1 = Instantiate(aa);
                a1.transform.position = aa.transform.position;
                a1.transform.SetParent(pos.transform, true);
                a1.SetActive(true);
                if (a1.tag == "X")
                {
                    data1[0] = a1;
                }
                else
                {
                    data1[1] = a1;
                }
            }
            Bubble.target = data1[1].transform.GetChild(0);
            createWay();
        }, createe_speed));
    }
    // Update is called once per frame
    void Update()
    {

    }
}
