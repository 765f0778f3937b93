/*
 * Three seconds after any Level-tagged object enters, the assigned obj is activated. The trigger
 * stays enabled, so each entry schedules another activation.
 */
using UnityEngine;

public class Map8 : MonoBehaviour
{
    public GameObject obj;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                obj.SetActive(true);
            }, 3f));
        }
    }
}
