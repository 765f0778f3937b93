/*
 * When a Level-tagged object enters this trigger, obstacle "19" is reported to the MapEvent on the
 * main UI. The box collider is then disabled, so it reports only once.
 */
using UnityEngine;

public class Map19 : define
{
    // Start is called before the first frame update
    void Start()
    {
    }

    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
                _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("19", 19);
                GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
