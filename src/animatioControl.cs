/*
 * Plays the parent's "State" animation and reacts when a "Level" collider leaves its trigger. It
 * raises bool1 for 0.3 s and plays Musics[5] for parents named 22, 13, 40, 24 or 32. For 22 and 40
 * it also calls way1 on Map7 or Map12. way raises bool1 and never lowers it.
 */
using UnityEngine;

public class animatioControl : define {
    int triggerCount;
	void Start () {
        transform.parent.GetComponent<Animator>().Play("State");

    }
	void Update () {
	}
    private void OnTriggerExit2D(Collider2D collision)    
    {
        // triggerCount blocks repeats until it is cleared 0.5 s later, so exits within that window
        // are ignored.
        if (collision.gameObject.tag == "Level" && triggerCount == 0)
        {
            triggerCount ++;
            transform.parent.GetComponent<Animator>().SetBool("bool1", true);
            if (transform.parent.name == "22")
            {
                _gameManager.Music.PlayOneShot(_gameManager.Musics[5]);
                transform.parent.GetComponent<Map7>().way1();
            }
            if (transform.parent.name == "13")
            {
                _gameManager.Music.PlayOneShot(_gameManager.Musics[5]);
            }
            if (transform.parent.name == "40")
            {
                _gameManager.Music.PlayOneShot(_gameManager.Musics[5]);
                transform.parent.GetComponent<Map12>().way1();
            }
            if (transform.parent.name == "24")
            {
                _gameManager.Music.PlayOneShot(_gameManager.Musics[5]);
            }
            if (transform.parent.name == "32")
            {
                _gameManager.Music.PlayOneShot(_gameManager.Musics[5]);
            }
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(()=> {
                triggerCount = 0;
            }, 0.5f));
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(()=> {
                transform.parent.GetComponent<Animator>().SetBool("bool1", false);
            }, 0.3f));
        }
    }
    public void way()
    {
        transform.parent.GetComponent<Animator>().SetBool("bool1", true);
    }
}
