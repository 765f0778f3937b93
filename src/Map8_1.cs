/*
 * When a Level-tagged object enters, obstacle "8" is reported. The whole GameObject is then
 * deactivated, which also stops this trigger from firing again.
 */
using UnityEngine;

public class Map8_1 : define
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

            _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("8", 8);
            gameObject.SetActive(false);
        }
    }
}
