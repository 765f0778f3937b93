/*
 * animatioWay pulses bool1 on the parent's Animator, setting it and clearing it 0.3 s later. Start
 * plays "State" first.
 */
using UnityEngine;
public class animatioControl2 : MonoBehaviour {
	void Start () {
        transform.parent.GetComponent<Animator>().Play("State");

    }
	void Update () {
	}
    public void animatioWay()
    {
        transform.parent.GetComponent<Animator>().SetBool("bool1", true);
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(()=> {
            transform.parent.GetComponent<Animator>().SetBool("bool1", false);
        }, 0.3f));
    }
}
