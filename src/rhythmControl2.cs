/*
 * Start hides every object in GameManager.images and images1. When hintStage is 1 and the current
 * minor level does not have lock "2", it shows images1[0]. The first time an object named "Mouth"
 * enters, several things happen. Its parent is placed at pos and MouthMove.savedPosition is set to
 * that position. MouthMove.boolLay is incremented. The BoxCollider on control[0] is turned off and
 * the BoxCollider2D on control[1] is turned on. images1[0] is hidden, and images1[1] appears under
 * the same hintStage and lock conditions as in Start.
 */
using UnityEngine;

public class rhythmControl2 : define
{

    public GameObject pos;
    /// <summary>
    /// Zero until the first Mouth entry and 1 afterwards, so the move happens once.
    /// </summary>
    private int entryCount;

    // Start is called before the first frame update
    void Start()
    {

        foreach (var item in GameManager.images)
        {

            item.SetActive(false);
        }
        foreach (var item in GameManager.images1)
        {

            item.SetActive(false);
        }

        if (GameManager.hintStage == 1)
        {
            dbAccess db = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
            db.OpenDB("test3.db");
            if (((string[])db.SingleSelectWhere("SELECT lock FROM minorlevel WHERE level=" + MainUIManager.MinorCheckpointRecord1 + " and majorhurdles = " + MainUIManager.LargeCheckpointRecord)[0])[0] != "2")
            {
                GameManager.images1[0].SetActive(true);

            }
            db.CloseDB();




        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name == "Mouth" && entryCount == 0)
        {
            entryCount++;
            MouthMove.boolLay++;
            GameManager.images1[0].SetActive(false);
            collision.gameObject.transform.parent.position = pos.transform.position;


            MouthMove.savedPosition = pos.transform.position;

            GameManager.control[0].GetComponent<BoxCollider>().enabled = false;
            GameManager.control[1].GetComponent<BoxCollider2D>().enabled = true;
            // The second hint depends on hintStage here too, unlike the same step in
            // rhythmControl1.
            if (GameManager.hintStage == 1)
            {
                dbAccess db = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
                db.OpenDB("test3.db");
                if (((string[])db.SingleSelectWhere("SELECT lock FROM minorlevel WHERE level=" + MainUIManager.MinorCheckpointRecord1 + " and majorhurdles = " + MainUIManager.LargeCheckpointRecord)[0])[0] != "2")
                {
                    GameManager.control[1].GetComponent<BoxCollider2D>().enabled = true;
                    GameManager.images1[1].SetActive(true);

                }
                db.CloseDB();




            }
        }
    }
}
