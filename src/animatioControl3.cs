/*
 * Undoes what barbecue does to a rope. When a "NO"-tagged piece leaves the trigger, every sibling
 * is tagged "Level" again, and both the UseLineRenderer and the LineRenderer get the player's rope
 * material back. It raises bool1, then after 0.3 s lowers it and starts animatioControl2's pulse.
 */
using UnityEngine;

public class animatioControl3 : define {
    void Start () {
        transform.parent.GetComponent<Animator>().Play("State");
    }
	void Update () {
	}
    private void OnTriggerExit2D(Collider2D collision)
    {
        // There is no once-only guard, so every exit of a "NO" piece repeats this.
        if (collision.gameObject.tag == "NO")
        {
            transform.parent.GetComponent<Animator>().SetBool("bool1", true);
            for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
            {
                collision.gameObject.transform.parent.GetChild(i).gameObject.tag = "Level";
            }
            collision.gameObject.transform.parent.GetComponent<UseLineRenderer>().ropeMaterial = (Material)Resources.Load("picture/getthecheesetosickbay/rope_" + _playerCache._playerData.MeatDataNumber);
            collision.gameObject.transform.parent.GetComponent<LineRenderer>().material = (Material)Resources.Load("picture/getthecheesetosickbay/rope_" + _playerCache._playerData.MeatDataNumber);
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(()=> {
                transform.parent.GetComponent<Animator>().SetBool("bool1", false);
                transform.parent.GetComponent<animatioControl2>().animatioWay();
            }, 0.3f));
        }
    }
}
