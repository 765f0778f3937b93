/*
 * When the first "Level" object enters its trigger, it bumps GameManager.LevelToJudgeInt and
 * pulses the parent's bool1 for 0.3 s. It then grants handbook entry 17 through MapEvent and
 * deactivates the entering object's parent. triggerCount is never reset, so this runs once.
 */
using UnityEngine;

public class animatioControl1 : define {
    int triggerCount;
	void Start () {
        transform.parent.GetComponent<Animator>().Play("State");

    }
	void Update () {
	}
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level" && triggerCount == 0)
        {
            triggerCount ++;
            GameManager.LevelToJudgeInt++;
            transform.parent.GetComponent<Animator>().SetBool("bool1", true);
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(()=> {
                transform.parent.GetComponent<Animator>().SetBool("bool1", false);
            }, 0.3f));
            _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("17", 17);
            collision.gameObject.transform.parent.gameObject.SetActive(false);
        }
    }

}
