/*
 * Loads the player's hand prefab as HandMove does, but makes only one tween, chosen by
 * GameManager.hintStage. Stage 1 sends the body to _move1. Stage 2 sends it to _move2, hides
 * images1[1] and enables its own collider. After 4 s the body is frozen, and no move happens on
 * minor level "2". A tap may grant meat, turns layDown off and starts move4, which after six
 * seconds can show hints and switch the restart button's animation.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class HandWay : define,IPointerDownHandler
{
    public Transform _move1;
    public Transform _move2;
    // Use this for initialization
    void Start()
    {
        GameObject hand = Instantiate(Resources.Load("Prefabs/Hand/hand_" + _playerCache._playerData.HandDataNumber, typeof(GameObject))) as GameObject;
        hand.transform.SetParent(gameObject.transform.Find("Hand"), false);
        hand.SetActive(true);
        hand.transform.localScale = new Vector3(1, 1, 1);
        gameObject.transform.Find("Hand").GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0);
        // control[1] is set here before the hintStage 2 branch, which uses it to enable the
        // collider on this same object.
        GameManager.control[1] = this.gameObject;

        if (MainUIManager.MinorCheckpointRecord1 != "2")
        {
            if (GameManager.hintStage == 1)
            {
                Vector2 target = new Vector2(_move1.transform.position.x, _move1.transform.position.y);
                // DOMove lasts 4 s and the freeze is timed to the same 4 s, so the body stops
                // where the tween ends.
                GetComponent<Rigidbody2D>().DOMove(target, 4f, false);
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;
                    GetComponent<Rigidbody2D>().freezeRotation = true;
                }, 4f));
            }
            else if (GameManager.hintStage == 2)
            {
                Vector2 target = new Vector2(_move2.transform.position.x, _move2.transform.position.y);
                GetComponent<Rigidbody2D>().DOMove(target, 4f, false);
                GameManager.images1[1].SetActive(false);
                GameManager.control[1].GetComponent<BoxCollider2D>().enabled = true;
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;
                    GetComponent<Rigidbody2D>().freezeRotation = true;
                }, 4f));
            }
        }
    }
    private void Update()
    {

    }
    public void move4()
    {
        // The hint image to hide depends on the level: images[1] for minor level "2", images1[1]
        // otherwise.
        if (MainUIManager.MinorCheckpointRecord1 == "2")
        {
            GameManager.images[1].SetActive(false);
        }
        else
        {
            GameManager.images1[1].SetActive(false);
        }
        // This method does not reset secondsSinceRelease. The six one-second increments reach 6
        // only if the counter started at 0 or more.
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
        GameManager.secondsSinceRelease++;
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
        GameManager.secondsSinceRelease++;
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
                GameManager.secondsSinceRelease++;
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    GameManager.secondsSinceRelease++;
                    StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                    {
                        GameManager.secondsSinceRelease++;
                        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                        {
                            GameManager.secondsSinceRelease++;
                            if (GameManager.secondsSinceRelease >= 6)
                            {
                                GameManager.restartHintDue = true;
                                try
                                {
                                    // restartHintDue was just set, so only layDown being off and
                                    // Destination.DestinationData decide whether the hint runs.
                                    if (!GameManager.layDown.enabled && GameManager.restartHintDue && Destination.DestinationData)
                                    {
                                        // Minor level 3 of major level 1 reads its lock from
                                        // test3.db and shows images1[2] unless the lock is "2". It
                                        // then calls temporary on the NewSetWay found four parents
                                        // above the restart button.
                                        if (MainUIManager.MinorCheckpointRecord1 == "3" && MainUIManager.LargeCheckpointRecord == "1")
                                        {
                                            dbAccess db = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
                                            db.OpenDB("test3.db");
                                            if (((string[])db.SingleSelectWhere("SELECT lock FROM minorlevel WHERE level=" + MainUIManager.MinorCheckpointRecord1 + " and majorhurdles = " + MainUIManager.LargeCheckpointRecord)[0])[0] != "2")
                                            {
                                                GameManager.images1[2].SetActive(true);
                                            }
                                            db.CloseDB();
                                            GameManager.restartButton.gameObject.transform.parent.parent.parent.parent.GetComponent<NewSetWay>().temporary();
                                        }
                                        // Under a parent named "2", images1[2] is hidden again,
                                        // overriding the step above.
                                        if (transform.parent.name == "2")
                                        {
                                            GameManager.images1[2].SetActive(false);
                                        }
                                        // Here the restart animation switches on every pass,
                                        // without HandMove's exceptions for levels 5 and 11.
                                        GameManager.restartButton.GetComponent<Animator>().SetBool("bool2", false);
                                        GameManager.restartButton.GetComponent<Animator>().SetBool("bool1", true);
                                        GameManager.restartHintDue = false;
                                    }
                                }
                                catch (System.Exception) { }

                            }
                        }, 1));
                    }, 1));
                }, 1));
            }, 1));
        }, 1));
        }, 1));
    }
    //点击手的地方的触发器
    public void OnPointerDown(PointerEventData eventData)
    {
        if (GetComponent<BoxCollider2D>().enabled)
        {
            #region 快速下拉奖励热量
            // A tap while layDown is on adds one meat and saves the profile.
            if (GameManager.layDown.enabled)
            {
                _playerCache._playerData.TheAmountOfMeat++;
                _playerCore.saveProfile();
            }
            #endregion
            // On stage 1 of minor level 3, outside a parent named "2", the tap itself shows
            // images1[2].
            if (GameManager.hintStage == 1 && MainUIManager.MinorCheckpointRecord1 == "3" && transform.parent.name != "2")
            {
                GameManager.images1[2].SetActive(true);
            }
            try
            {
                // layDown is turned off here because move4's delayed check only goes ahead while
                // layDown is off.
                GameManager.layDown.enabled = false;
                move4();
            }
            catch (System.Exception) { }
            transform.Find("Hand").transform.GetChild(0).GetChild(0).GetComponent<animatioControl>().way();
        }
    }
}
