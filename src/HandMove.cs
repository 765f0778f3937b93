/*
 * Loads the player's hand prefab under the "Hand" child and moves this body with DOTween moves on
 * its Rigidbody2D. It either swings between two points or loops through a list of waypoints. The
 * two-point swing keeps going only while GameManager.layDown is enabled. A tap turns layDown off,
 * may grant a meat reward, and starts move4, a six-second chain that decides whether to flag the
 * restart button. The waypoint state is static, so all instances share it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class HandMove : define,IPointerDownHandler
{
    public Transform _move1;
    public Transform _move2;
    public Transform[] _move_pro;
    /// <summary>
    /// Static store of waypoint positions with 20 slots. Start copies into it by index, so
    /// _move_pro must hold at most 20 entries.
    /// </summary>
    static Vector3[] _move_prov3 = new Vector3[20];
    static int firstMove;
    static int nextPoint;

    [Header("True双点移动,false多点移动")]
    public bool Moves = true;
    [Header("双点移动速度//参数越小移动越快")]
    public float MoveSpeed1 = 5f;
    [Header("多点移动速度//参数越小移动越快")]
    public float MoveSpeed2 = 1f;
    // Use this for initialization
    void Start()
    {
        GameObject hand = Instantiate(Resources.Load("Prefabs/Hand/hand_" + _playerCache._playerData.HandDataNumber, typeof(GameObject))) as GameObject;
        hand.transform.SetParent(gameObject.transform.Find("Hand"), false);
        hand.SetActive(true);
        hand.transform.localScale = new Vector3(1, 1, 1);
        gameObject.transform.Find("Hand").GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0);
        GameManager.control[1] = this.gameObject;
        // From 1, move4's six increments bring the counter to 7, which passes its test of 6.
        GameManager.secondsSinceRelease = 1;
        for (int i = 0; i < _move_pro.Length; i++)
        {
            _move_prov3[i] = _move_pro[i].position;
        }
        firstMove = 1;
        nextPoint = 1;
        if (Moves)
        {
            Move1();
        }
        else
        {
            Move3();
        }
    }
    private void Update()
    {

    }

    private void Move1()
    {
        Vector2 target = new Vector2(_move1.transform.position.x, _move1.transform.position.y);
        GetComponent<Rigidbody2D>().DOMove(target, MoveSpeed1, false);
        // Any exception in this block is discarded, leaving only the tween that has already
        // started.
        try
        {
            // While layDown is on, Move2 is scheduled 0.1 s before this tween ends, so the two
            // methods call each other and the hand swings with no pause. With MoveSpeed1 at 5, a
            // new leg starts every 4.9 s.
            if (GameManager.layDown.enabled)
            {
                Invoke("Move2", MoveSpeed1 - 0.1f);
            }
            else
            {
                // With layDown off, the hand heads to _move2 instead, and its position is frozen
                // once the tween's duration has passed.
                GetComponent<Rigidbody2D>().DOMove(new Vector2(_move2.transform.position.x, _move2.transform.position.y), MoveSpeed1, false);
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;
                }, MoveSpeed1));
            }
        }
        catch (System.Exception) { }
        
    }
    private void Move2()
    {
        Vector2 target = new Vector2(_move2.transform.position.x, _move2.transform.position.y);
        GetComponent<Rigidbody2D>().DOMove(target, MoveSpeed1, false);
        try
        {
            if (GameManager.layDown.enabled)
            {
                Invoke("Move1", MoveSpeed1 - 0.1f);
            }
            else
            {
                GetComponent<Rigidbody2D>().DOMove(new Vector2(_move2.transform.position.x, _move2.transform.position.y), MoveSpeed1, false);
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePosition;
                }, MoveSpeed1));
            }
        }
        catch (System.Exception) { }

    }
    private void Move3()
    {
        // On the first call it takes waypoint 0, then calls itself once to schedule the next step.
        // It then starts the tween and returns, which skips the increment at the end.
        if (firstMove == 1)
        {
            firstMove++;
            Vector2 target = new Vector2(_move_pro[nextPoint - 1].transform.position.x, _move_pro[nextPoint - 1].transform.position.y);
            Move3();
            GetComponent<Rigidbody2D>().DOMove(target, MoveSpeed2, false).SetEase(Ease.Linear);
            return;
        }
        else
        {
            // Later calls schedule the next leg after MoveSpeed2 and then raise nextPoint right
            // away, so the index runs ahead of the tween in flight.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
        // nextPoint can sit one past the last waypoint. With 3 waypoints, nextPoint goes 1, 2, 3,
        // then 4; index 3 equals Length, so nextPoint resets to 1 and the hand visits waypoints 0,
        // 1, 2, 0 and on.
        if (_move_pro.Length == nextPoint - 1)
        {
                    nextPoint = 1;
        }
                Vector2 target = new Vector2(_move_pro[nextPoint - 1].transform.position.x, _move_pro[nextPoint - 1].transform.position.y);
                GetComponent<Rigidbody2D>().DOMove(target, MoveSpeed2, false).SetEase(Ease.Linear);//*移动
                Move3();
            }, MoveSpeed2));
        }
        nextPoint++;
    }
    private void move4()
    {
        // Six nested one-second delays each add one to secondsSinceRelease, so the check below
        // runs about six seconds after the tap.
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
                                        // restartHintDue is set just above, so the hint goes ahead
                                        // only when layDown is off and Destination.DestinationData
                                        // is true.
                                        if (!GameManager.layDown.enabled && GameManager.restartHintDue && Destination.DestinationData)
                                        {
                                            // For minor level 3 of major level 1, the lock column
                                            // is read from test3.db, taking the first column of
                                            // the first returned row. Unless it is "2", images1[2]
                                            // is shown.
                                            if (MainUIManager.MinorCheckpointRecord1 == "3" && MainUIManager.LargeCheckpointRecord == "1")
                                            {
                                                dbAccess db = _gameManager.MainUI.gameObject.GetComponent<dbAccess>();
                                                db.OpenDB("test3.db");
                                                if (((string[])db.SingleSelectWhere("SELECT lock FROM minorlevel WHERE level=" + MainUIManager.MinorCheckpointRecord1 + " and majorhurdles = " + MainUIManager.LargeCheckpointRecord)[0])[0] != "2")
                                                {
                                                    GameManager.images1[2].SetActive(true);
                                                }
                                                db.CloseDB();
                                            }
                                            // For any MinorCheckpointRecord2 value other than 5 or
                                            // 11, the restart button's animator switches from
                                            // bool2 to bool1 and the pending flag is cleared.
                                            if (MainUIManager.MinorCheckpointRecord2 != "5" && MainUIManager.MinorCheckpointRecord2 != "11")
                                            {
                                                GameManager.restartButton.GetComponent<Animator>().SetBool("bool2", false);
                                                GameManager.restartButton.GetComponent<Animator>().SetBool("bool1", true);
                                                GameManager.restartHintDue = false;
                                            }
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
            
            // Tapping while layDown is still enabled adds one meat and saves the profile at once.
            if (GameManager.layDown.enabled)
            {
                _playerCache._playerData.TheAmountOfMeat++;
                _playerCore.saveProfile();
            }
            #endregion
            try
            {
                // Turning layDown off ends the Move1/Move2 swing at its next scheduled call, which
                // then takes the non-looping branch.
                GameManager.layDown.enabled = false;
                move4();
                GameManager.nextLevelMayBlink = false;
                GameManager.nextLevelButton.GetComponent<Animator>().SetBool("bool1", false);
                GameManager.nextLevelButton.GetComponent<Animator>().SetBool("bool2", true);
            }
            catch (System.Exception) { }
            // Expects the first child of the first child of Hand to carry animatioControl. Its way
            // method sets bool1 on that object's parent animator.
            transform.Find("Hand").transform.GetChild(0).GetChild(0).GetComponent<animatioControl>().way();
        }
    }
}
