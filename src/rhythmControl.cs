/*
 * While the Level-tagged "chain 6" is inside this trigger, the BoxCollider2D on
 * GameManager.control[1] is enabled. image is also shown unless the current minor level's database
 * row has lock "2". Leaving the trigger disables that collider and hides image.
 */
using UnityEngine;

public class rhythmControl : define
{
    public GameObject image;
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
        if (collision.gameObject.tag == "Level" && collision.gameObject.name == "chain 6")
        {

            GameManager.control[1].GetComponent<BoxCollider2D>().enabled = true;


            dbAccess db = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
            db.OpenDB("test3.db");
            // The first element returned is cast to a string array, and its first entry is
            // compared as the lock value. Each chapter keeps its minor level in its own record.
            string minor = MainUIManager.LargeCheckpointRecord == "2" ? MainUIManager.MinorCheckpointRecord2 : MainUIManager.LargeCheckpointRecord == "-1" ? MainUIManager.MinorCheckpointRecord_1 : MainUIManager.MinorCheckpointRecord1;
            if (((string[])db.SingleSelectWhere("SELECT lock FROM minorlevel WHERE level=" + minor + " and majorhurdles = " + MainUIManager.LargeCheckpointRecord)[0])[0] != "2")
            {
                image.SetActive(true);


            }
            // The connection is closed after the check whether or not image was shown.
            db.CloseDB();




        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level" && collision.gameObject.name == "chain 6")
        {
            GameManager.control[1].GetComponent<BoxCollider2D>().enabled = false;
            image.SetActive(false);

        }

    }
}
