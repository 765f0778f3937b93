/*
 * When a Level-tagged object enters, obstacle "21" is reported to MapEvent. The box collider is
 * then disabled, so later entries do not report it again.
 */
using UnityEngine;

public class Map21_1 : define
{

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

            _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("21", 21);
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
