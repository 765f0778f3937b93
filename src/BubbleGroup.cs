/*
 * Fills this object with 50 copies of Obj at random spots. Each copy grows in 0.01 steps through
 * chained delayed callbacks until its x scale passes a random cap between 0.15 and 0.299.
 */
using UnityEngine;

public class BubbleGroup : MonoBehaviour {
    public GameObject Obj;
	// Use this for initialization
	void Start () {
        for(int i = 0; i < 50; i++)
        {
            way();
        }
	}
    void way()
    {
        GameObject bubble = Instantiate(Obj);
        bubble.SetActive(true);
        bubble.transform.SetParent(gameObject.transform, false);
        // Integer Random.Range excludes its upper bound, so x falls in -2.0 to 1.9 and y in -1.0
        // to 2.9.
        bubble.transform.position = new Vector3(Random.Range(-20, 20) / 10f, Random.Range(-10, 30) / 10f, bubble.transform.position.z);
        float maxScale = Random.Range(150, 300) / 1000f;
        way(bubble, maxScale);
    }
    void way(GameObject bubble, float data)
    {
        // Each step waits a random 0.1 to 0.99 s, then 0.1 s more, and then calls itself again.
        // The z scale also grows by 1 on every step.
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(()=> {
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(()=> {
            if(bubble.transform.localScale.x > data)
            {

            }
            else
            {
                    bubble.transform.localScale += new Vector3(0.01f, 0.01f, 1);
                    way(bubble, data);
            }
            }, 0.1f));     
        }, Random.Range(10, 100) / 100f));
    }
    // Update is called once per frame
    void Update () {
		
	}
}
