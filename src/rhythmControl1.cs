/*
 * Start hides every object in GameManager.images and images1. When hintStage is 1 and the current
 * minor level is not unlocked (lock is not "2"), it shows images[0]. The first time an object named
 * "Mouth" enters, several things happen. Its parent moves to pos and MouthMove.savedPosition
 * records that spot. MouthMove.boolLay is incremented. The 3D BoxCollider on control[0] is disabled
 * and the BoxCollider2D on control[1] is enabled. images[0] is hidden, and images[1] is shown if
 * the level is still locked.
 */
using UnityEngine;

public class rhythmControl1 : define
{

    public GameObject pos;
    /// <summary>
    /// Zero until the first Mouth entry and 1 afterwards, so later entries are ignored.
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
                GameManager.images[0].SetActive(true);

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
            GameManager.images[0].SetActive(false);
            collision.gameObject.transform.parent.position = pos.transform.position;


            MouthMove.savedPosition = pos.transform.position;

            GameManager.control[0].GetComponent<BoxCollider>().enabled = false;
            GameManager.control[1].GetComponent<BoxCollider2D>().enabled = true;

            // Unlike the check in Start, this one runs whatever hintStage is.
            dbAccess db = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
            db.OpenDB("test3.db");
            if (((string[])db.SingleSelectWhere("SELECT lock FROM minorlevel WHERE level=" + MainUIManager.MinorCheckpointRecord1 + " and majorhurdles = " + MainUIManager.LargeCheckpointRecord)[0])[0] != "2")
            {
                GameManager.images[1].SetActive(true);

            }
            db.CloseDB();



        }
    }
}
