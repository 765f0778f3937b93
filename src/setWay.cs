/*
 * Wires the in-level menu. A panel slides between Pos[0] and Pos[1] with one-second DOTween moves.
 * Restart and next level post a switch to the Level interface. Next level first updates lock
 * values in test3.db and advances the minor-checkpoint record. Select level opens the level-choice
 * alert.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class setWay : UIAlertLayer
{
    public Button Flexible_Button;
    public GameObject Flexible;
    public Button FlexibleButton;
    /// <summary>
    /// Static, so it is shared across instances; it is set to true by both slide buttons and never
    /// read here.
    /// </summary>
    private static bool FlexibleBool;
    public GameObject[] UI_obj;
    public Button TheNextLevel;
    public Button Restart;
    public GameObject[] Pos;
    public Button SelectLevel;
    // Start is called before the first frame update
    void Start()
    {
        // The close button stays hidden until the panel has been opened.
        Flexible_Button.gameObject.SetActive(false);
        FlexibleBool = false;
        FlexibleButton.onClick.AddListener(delegate () {
            Flexible.transform.DOMove(Pos[0].transform.position, 1);
            UI_obj[0].transform.DOMove(Pos[0].transform.position, 1);
            FlexibleBool = true;
            Flexible_Button.gameObject.SetActive(true);

        });

        Restart.onClick.AddListener(delegate ()
        {
            Hashtable ht = new Hashtable();
            ht.Add("type", (int)kManagements.Level);
            PostNotification(kNotificationKeys.TheInterfaceConversion, ht);
        });

        TheNextLevel.onClick.AddListener(delegate ()
        {
            dbAccess dba1 = new dbAccess();
            dba1.OpenDB("test3.db");

            if (MainUIManager.LargeCheckpointRecord == "1")
            {
                
                // The current level gets lock 4, the record advances, and the new level gets lock
                // 1. For example, record "5" sets level 5 to 4, becomes "6", then sets level 6 to
                // 1.
                dba1.update("UPDATE level SET lock=4 WHERE level=" + int.Parse(MainUIManager.MinorCheckpointRecord1));
                MainUIManager.MinorCheckpointRecord1 = (int.Parse(MainUIManager.MinorCheckpointRecord1) + 1).ToString();
                dba1.update("UPDATE level SET lock=1 WHERE level=" + MainUIManager.MinorCheckpointRecord1);
            }
            else if (MainUIManager.LargeCheckpointRecord == "2")
            {
                
                dba1.update("UPDATE level SET lock=4 WHERE level=" + int.Parse(MainUIManager.MinorCheckpointRecord2));
                MainUIManager.MinorCheckpointRecord2 = (int.Parse(MainUIManager.MinorCheckpointRecord2) + 1).ToString();
                dba1.update("UPDATE level SET lock=1 WHERE level=" + MainUIManager.MinorCheckpointRecord2);

            }

            // For any large record other than "1" or "2", the database is opened and closed with
            // no updates.
            dba1.CloseDB();
   
        
            Hashtable ht = new Hashtable();
            ht.Add("type", (int)kManagements.Level);
            PostNotification(kNotificationKeys.TheInterfaceConversion, ht);
        });

        Flexible_Button.onClick.AddListener(delegate () {
            Flexible.transform.DOMove(Pos[1].transform.position, 1);
            UI_obj[0].transform.DOMove(Pos[1].transform.position, 1);
            // Closing also moves UI_obj[1], which opening does not move.
            UI_obj[1].transform.DOMove(Pos[1].transform.position, 1);
            FlexibleBool = true;
            Flexible_Button.gameObject.SetActive(false);
        });

        SelectLevel.onClick.AddListener(delegate () {

            Hashtable ht = new Hashtable();
            // Passes "text" as a parameter to the ChooseLevels alert.
            ht.Add("text", "111");
            _maskLayer.ShowOnlyAlert(kAlertTypes.ChooseLevels, ht);
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
