using UnityEngine;
public class bubbleExcel : MonoBehaviour {
	// Use this for initialization
	void Start () {
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(()=> {
            DestroyObj();
        }, 10f));
    }

	// Update is called once per frame
	void Update () {
	}
    public void DestroyObj()
    {
        Destroy(gameObject);
    }
}
