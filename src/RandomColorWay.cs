/*
 * Start calls way once, and way reschedules itself every second. Each call gives every Image in
 * OBJ a new colour from RandomColor1 at alpha 0.12. The loop continues until this object's
 * coroutines stop.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomColorWay : define
{
    public GameObject[] OBJ;
    // Start is called before the first frame update
    void Start()
    {
        way();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void way()
    {

        foreach (var item in OBJ)
        {
            Color c = RandomColor1();
            item.GetComponent<Image>().color = new Color(c.r, c.g, c.b, 0.12f);
        }

        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            way();
        }, 1f));
    }
}
