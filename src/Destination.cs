/*
 * Turns the player reaching a level's goal into level completion: a 2D trigger contact hides hint
 * images, disables the restart controls, fires chapter-specific map events, marks the level
 * cleared and opens the next one in test3.db, saves the profile, then plays fireworks, sounds and
 * a delayed screenshot alert. A contact while the first child is not named "0" only arms the goal,
 * so a later contact completes it. The static intBool gates both paths and is shared by every
 * Destination instance.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
using UnityEngine.UI;

public class Destination : define
{
    /// <summary>
    /// Trigger gate: 1 accepts a Level contact and any other value ignores it. Start sets it to 1,
    /// the arming path holds it at 2 for 1.8 s, and completion sets it to 2 inside the chapter
    /// branches.
    /// </summary>
    static int intBool;
    static bool booData;
	public static bool DestinationData;
	// Use this for initialization
	void Start()
    {
        // booDatabool is reset here and read at completion, where a value of 1 fires map event 5.
        GameManager.booDatabool = 0;
        DestinationData = true;
        booData = false;
        GameManager.Restartbool = true;
        GameManager.nextLevelMayBlink = true;
        StopCoroutine("wayVIP");
        System.GC.Collect();
        // Runs wayVIP once a second, starting 3 s after load, for the life of this component.
        InvokeRepeating("wayVIP", 3f, 1f);
        GameManager.restartHintDue = false;
        intBool = 1;
    }
    /// <summary>
    /// Switches the next-level button's animator to bool1 once the player has failed at least three
    /// times and a rewarded video can be shown. HandHint sets nextLevelMayBlink to false on pointer
    /// release, which stops this from switching it back.
    /// </summary>
    void wayVIP()
    {
        if (GameManager.failedTries >= 3 && IronSource.Agent.isRewardedVideoAvailable()&& GameManager.nextLevelMayBlink)
        {
            GameManager.nextLevelButton.GetComponent<Animator>().SetBool("bool2", false);
            GameManager.nextLevelButton.GetComponent<Animator>().SetBool("bool1", true);
        }
   
    }
	// Update is called once per frame
	void Update ()
    {
      
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Completion path: a Level-tagged collider while the gate is open and the first child is
        // named "0"; otherwise the branch below only arms the goal.
        if (collision.gameObject.tag == Tag.Level && intBool == 1&&transform.GetChild(0).name=="0")
        {
            foreach (GameObject image in GameManager.images)
            {
                image.SetActive(false);
            }
            foreach(GameObject image in GameManager.images1)
            {
                image.SetActive(false);
            }
			DestinationData = false;
            GameManager.Restartbool = false;
            // Resetting failedTries drops the wayVIP condition, so the button is no longer
            // switched to bool1.
            GameManager.failedTries = 0;
            try
            {
                GameManager.restartButton.GetComponent<Button>().enabled = false;
                GameManager.restartButton.GetComponent<Animator>().enabled = false;
                // Disables the Button on every child of the restart button's parent, the restart
                // button included; a child without a Button throws, and the catch ends the loop
                // there.
                for (int i = 0; i < GameManager.restartButton.transform.parent.childCount; i++)
                {
                    GameManager.restartButton.transform.parent.GetChild(i).GetComponent<Button>().enabled = false;
                }

            }
            catch (System.Exception EX)
            { }
			GameManager.hintStage = 1;
			GameManager.restartHintDue = false;
			//成功进入下一关时，口水余量变回最大值
			MouthMove.savedPosition = new Vector3(0, -2.23f, 100);
            // In chapter "1", the levels named "11" and "42" fire event 1 only while the Map1 on
            // the obstacle's second child still has judge 0.
            if (MainUIManager.LargeCheckpointRecord == "1")
            {
                if (GameManager.control[0].transform.parent.name == "11")
                {
                    if (GameManager.control[0].transform.parent.Find("Obstacle").GetChild(1).GetChild(0).GetComponent<Map1>().judge == 0)
                    {

                        _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("1", 1);
                    }
                }
                else if (GameManager.control[0].transform.parent.name == "42")
                {
                    if (GameManager.control[0].transform.parent.Find("Obstacle").GetChild(1).GetChild(0).GetComponent<Map1>().judge == 0)
                    {

                        _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("1", 1);
                    }
                }

            }
            else if (MainUIManager.LargeCheckpointRecord == "2")
            {
                if (GameManager.control[0].transform.parent.name == "17")
                {
                    // The material name is split on '_': two parts such as "a_b" fire event 23,
                    // three or more such as "a_b_c" fire event 22, and a name without '_' fires
                    // nothing.
                    string[] st = GameManager.layDown.gameObject.transform.parent.GetComponent<LineRenderer>().materials[0].name.Split('_');
                    if (st.Length == 2)
                    {
                        _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("23", 23);
                    }
                    else if (st.Length > 2)
                    {
                        _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("22", 22);
                    }
                }
            }
            if (GameManager.booDatabool == 1)
            {
                _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("5", 5);
            }

            // Each chapter branch sets lock=2 on the current level, advances that chapter's
            // counter, and sets lock=1 on the next level unless it is already 2. For example
            // MinorCheckpointRecord1 "5" locks level 5 as 2, becomes "6", and opens level 6; the
            // profile then stores "6".
            dbAccess db = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
                db.OpenDB("test3.db");
            if (MainUIManager.LargeCheckpointRecord == "1")
            {
                db.update("UPDATE minorlevel SET lock=2 WHERE level=" + MainUIManager.MinorCheckpointRecord1 + " and majorhurdles = "+ MainUIManager.LargeCheckpointRecord);
                intBool = 2;
                MainUIManager.MinorCheckpointRecord1 = (int.Parse(MainUIManager.MinorCheckpointRecord1) + 1).ToString();
                db.update("UPDATE minorlevel SET lock=1 WHERE level=" + MainUIManager.MinorCheckpointRecord1 + " and lock!='2' and majorhurdles="+ MainUIManager.LargeCheckpointRecord);

                _playerCache._playerData.LargeCheckpointRecordName = MainUIManager.LargeCheckpointRecord;
                _playerCache._playerData.MinorCheckpointRecordName = MainUIManager.MinorCheckpointRecord1;
                _playerCore.saveProfile();
                db.CloseDB();
            }
            else if (MainUIManager.LargeCheckpointRecord == "2")
            {

                db.update("UPDATE minorlevel SET lock=2 WHERE level=" + MainUIManager.MinorCheckpointRecord2 + " and majorhurdles = " + MainUIManager.LargeCheckpointRecord);
                intBool = 2;
                MainUIManager.MinorCheckpointRecord2 = (int.Parse(MainUIManager.MinorCheckpointRecord2) + 1).ToString();
                db.update("UPDATE minorlevel SET lock=1 WHERE level=" + MainUIManager.MinorCheckpointRecord2 + " and lock!='2' and majorhurdles=" + MainUIManager.LargeCheckpointRecord);
                db.CloseDB();
            
                _playerCache._playerData.LargeCheckpointRecordName = MainUIManager.LargeCheckpointRecord;
                _playerCache._playerData.MinorCheckpointRecordName = MainUIManager.MinorCheckpointRecord2;
                _playerCore.saveProfile();



            }
            else if (MainUIManager.LargeCheckpointRecord == "-1")
            {
                db.update("UPDATE minorlevel SET lock=2 WHERE level=" + MainUIManager.MinorCheckpointRecord_1 + " and majorhurdles = " + MainUIManager.LargeCheckpointRecord);
                intBool = 2;
                MainUIManager.MinorCheckpointRecord_1 = (int.Parse(MainUIManager.MinorCheckpointRecord_1) + 1).ToString();
                db.update("UPDATE minorlevel SET lock=1 WHERE level=" + MainUIManager.MinorCheckpointRecord_1 + " and lock!='2' and majorhurdles=" + MainUIManager.LargeCheckpointRecord);
                db.CloseDB();
               
                _playerCache._playerData.LargeCheckpointRecordName = MainUIManager.LargeCheckpointRecord;
                _playerCache._playerData.MinorCheckpointRecordName = MainUIManager.MinorCheckpointRecord_1;
                _playerCore.saveProfile();

            }
            

            // The tables are reloaded after the updates so GameManager's copies carry the new lock
            // values.
            db.OpenDB("test3.db");
            GameManager.AL_list = db.SingleSelectWhere("SELECT * FROM  minorlevel");
            GameManager.AL_Data = db.SingleSelectWhere("SELECT * FROM illustratedHandbook ");
            db.CloseDB();
            _gameManager.SendToService();

            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                // Subtracting one recovers the level just cleared from the saved next level: a
                // saved "6" reports "5".
                _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent((int.Parse(_playerCache._playerData.MinorCheckpointRecordName) - 1).ToString(), _playerCache._playerData.LargeCheckpointRecordName);
            }, .5f));
            _gameManager.reachAStandard.SetActive(true);

            _gameManager.reachAStandard.GetComponent<Fireworks>().WayFireworks();
            // Sound timeline after the contact: Musics[0] at 0.5 s, Musics[6] at 2 s, and the
            // screenshot at 2.2 s.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {

                _gameManager.Music.PlayOneShot(_gameManager.Musics[0]);
            }, .5f));
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {

                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
               {
                   // The screen is captured while reachAStandard is still visible; only afterwards
                   // are it and its children from index 1 hidden. The texture goes to
                   // GameManager.texture2D and to the ScreenShot alert under "sprite".
                   Rect rect = new Rect(0, 0, Screen.width, Screen.height);
                   Texture2D texture2D=CaptureImage(_gameManager.mainCamera, rect);
                   GameManager.texture2D = texture2D;
                   Hashtable hashtable = new Hashtable();
                   hashtable.Add("sprite", texture2D);
                   _gameManager.reachAStandard.SetActive(false);
                   for (int i = 1; i < _gameManager.reachAStandard.transform.childCount; i++)
                   {
                       _gameManager.reachAStandard.transform.GetChild(i).gameObject.SetActive(false);
                   }
                   _maskLayer.ShowOnlyAlert(kAlertTypes.ScreenShot, hashtable);
                   
               }, 0.2f));
                _gameManager.Music.PlayOneShot(_gameManager.Musics[6]);

            }, 2f));
        }
        else if (collision.gameObject.tag == Tag.Level&&intBool==1)
        {
            // Arming path: the same hiding and resets, but no level progress. The raised gate and
            // the disabled collider block contacts for 1.8 s; then the first child is renamed "0",
            // so the next contact completes the level.
            foreach (GameObject image in GameManager.images)
            {
                image.SetActive(false);
            }
            foreach (GameObject image in GameManager.images1)
            {
                image.SetActive(false);
            }
            DestinationData = false;
			intBool++;
			GameManager.restartHintDue = false;
			GameManager.Restartbool = false;
            GameManager.failedTries = 0;
            try
            {
                GameManager.restartButton.GetComponent<Animator>().enabled = false;
            }
            catch (System.Exception EX)
            { }

            try
            {
                GameManager.hintStage = 1;
            }
            catch (System.Exception)
            {

            }
            gameObject.GetComponent<PolygonCollider2D>().enabled = false;
			booData = true;

            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                transform.GetChild(0).name = "0";
                gameObject.GetComponent<PolygonCollider2D>().enabled = true;
				intBool = 1;
			}, 1.8f));
        }
    }
	
}
