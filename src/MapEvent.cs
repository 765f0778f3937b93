/*
 * Grants illustrated handbook entries stored in test3.db. The overload taking two strings
 * refreshes the cached minorlevel rows and turns a pending achievement code into one grant. The id
 * and index overload marks an entry earned, adds its gold to the profile and shows its text in an
 * alert. db is fetched from MainUI in Start, so neither overload may run before Start.
 */
using System.Collections;
using UnityEngine;

public class MapEvent : define {
    private dbAccess db;
	void Start () {
        db = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
    }
	void Update () {
	}
    public void HurdlesEvent(string level, string chapter)
    {
        db.OpenDB("test3.db");
        GameManager.AL_list = db.SingleSelectWhere("SELECT * FROM minorlevel ");
        db.CloseDB();
        // Code 1 maps to entry 0, and codes 2 through 8 map to entries 26 through 32. The code is
        // cleared after the grant so it fires once; any other value does nothing.
        if (GameManager.pendingAchievement == 1)
        {
            HurdlesEvent("0", 0);
            GameManager.pendingAchievement = 0;
        }
        else if (GameManager.pendingAchievement == 2)
        {
            HurdlesEvent("26", 26);
            GameManager.pendingAchievement = 0;
        }
        else if (GameManager.pendingAchievement == 3)
        {
            HurdlesEvent("27", 27);
            GameManager.pendingAchievement = 0;
        }
        else if (GameManager.pendingAchievement == 4)
        {
            HurdlesEvent("28", 28);
            GameManager.pendingAchievement = 0;
        }
        else if (GameManager.pendingAchievement == 5)
        {
            HurdlesEvent("29", 29);
            GameManager.pendingAchievement = 0;
        }
        else if (GameManager.pendingAchievement == 6)
        {
            HurdlesEvent("30", 30);
            GameManager.pendingAchievement = 0;
        }
        else if (GameManager.pendingAchievement == 7)
        {
            HurdlesEvent("31", 31);
            GameManager.pendingAchievement = 0;
        }
        else if (GameManager.pendingAchievement == 8)
        {
            HurdlesEvent("32", 32);
            GameManager.pendingAchievement = 0;
        }
    }
    public void HurdlesEvent(string id, int data)
    {
        
        // data indexes the cached AL_Data list, while id is matched against the id column. The
        // shown callers pass the same number for both.
        string[] entry = (string[])GameManager.AL_Data[data];
        
        // Column 4 holds the state. A value of "2" means the entry was already granted, so repeat
        // calls give no second reward.
        if (entry[4] != "2")
        {
            db.OpenDB("test3.db");
            db.update("UPDATE illustratedHandbook SET state=2 WHERE id=" + id);
            GameManager.AL_Data = db.SingleSelectWhere("SELECT * FROM illustratedHandbook ");
            db.CloseDB();
            // Column 5 holds the gold reward, parsed as an int. Columns 3 and 6 hold the alert
            // text for each language.
            _playerCache._playerData.Checkgold += int.Parse(entry[5]);
            _playerCore.saveProfile();
            if (isChineseVersion)
            {
                Hashtable DataTable = new Hashtable();
                DataTable.Add("textS", entry[3]);
                _maskLayer.ShowOnlyAlert(kAlertTypes.Rebounding, DataTable);
            }
            else
            {
                Hashtable DataTable = new Hashtable();
                DataTable.Add("textS", entry[6]);
                _maskLayer.ShowOnlyAlert(kAlertTypes.Rebounding, DataTable);
            }
        }
    }
}
