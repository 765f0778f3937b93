/*
 * Exercises the hand that holds the rope, the draggable mouth, tutorial triggers and the rope's
 * renderer, materials and joints inside a started level. Pieces are built with Piece and Live so
 * their fields are set before they wake, contacts arrive through Trigger and Collide, and timings
 * are checked by advancing the host clock in measured steps. Many checks read static state on
 * GameManager and MouthMove, such as layDown, the hint images and boolLay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>J19 the hand, J20 the mouth, J21 the rope and its joints.</summary>
public class HandMouthRopeTests : Gameplay
{
    /// <summary>
    /// Handlers are called directly with this event, as the event system would deliver a tap.
    /// </summary>
    static PointerEventData Tap() { return new PointerEventData(EventSystem.current); }

    [Fact]
    public void J19_HandMovesThenATapReleasesTheRopeAndTheRestartButtonBlinksLater()
    {
        Start();
        GameObject level = CurrentLevel();
        HandWay hand = level.transform.Find("HandObj").GetComponent<HandWay>();
        // The hand wears the hand_0 prefab and by 3.2 s rests at _move1 with position and rotation
        // frozen.
        Assert.Equal("hand_0(Clone)", hand.transform.Find("Hand").GetChild(0).name);
        Host.Run(3.2f);
        Assert.Equal(hand._move1.position, hand.transform.position);
        Assert.Equal(RigidbodyConstraints2D.FreezePosition | RigidbodyConstraints2D.FreezeRotation, hand.GetComponent<Rigidbody2D>().constraints);

        // With secondsSinceRelease at 1 the tap releases the rope: layDown is disabled, the saved
        // meat count becomes 1 and the hand's animator gets bool1.
        GameManager.secondsSinceRelease = 1;
        hand.OnPointerDown(Tap());
        Assert.False(GameManager.layDown.enabled);
        Assert.Equal(1, Saved().TheAmountOfMeat);
        Assert.True(hand.transform.Find("Hand").GetChild(0).GetComponent<Animator>().GetBool("bool1"));
        Animator restart = GameManager.restartButton.GetComponent<Animator>();
        // The restart button's bool1 is still false at 5.5 s and true by 6.1 s, with bool2 left
        // false.
        Host.Run(5.5f);
        Assert.False(restart.GetBool("bool1"));
        Host.Run(0.6f);
        Assert.True(restart.GetBool("bool1"));
        Assert.False(restart.GetBool("bool2"));

        // A second tap leaves the count at 1, so only the first release is counted.
        hand.OnPointerDown(Tap());
        Assert.Equal(1, Saved().TheAmountOfMeat);
    }

    /// <summary>
    /// The three points lie at x 1, 2 and 3 with y 4, _move1 is the first and _move2 the last, and
    /// both speeds are 1 so positions can be traced by elapsed time.
    /// </summary>
    GameObject MovingHand(bool twoPoints)
    {
        GameObject go = Piece("HandMove", level.transform, typeof(Rigidbody2D), typeof(BoxCollider2D));
        Scene.Obj("Hand", go.transform, typeof(Image));
        Transform[] points = Enumerable.Range(0, 3).Select(i => Scene.Obj("P" + i, level.transform).transform).ToArray();
        for (int i = 0; i < 3; i++) points[i].position = new Vector3(i + 1, 4, 0);
        Live<HandMove>(go.AddComponent<HandMove>().gameObject, m => { m.Moves = twoPoints; m.MoveSpeed1 = 1; m.MoveSpeed2 = 1; m._move1 = points[0]; m._move2 = points[2]; m._move_pro = points; });
        return go;
    }

    [Fact]
    public void J19_HandMoveGoesBackAndForthUntilTheRopeIsLetGo()
    {
        Play();
        GameObject hand = MovingHand(true);
        // With twoPoints the hand goes between x 1 and x 3: near 1 at 0.88 s, near 3 a second
        // later and near 1 again 0.9 s after that.
        Host.Run(0.88f);
        Assert.InRange(hand.transform.position.x, 0.9f, 1.1f);
        Host.Run(1.0f);
        Assert.InRange(hand.transform.position.x, 2.9f, 3.1f);
        Host.Run(0.9f);
        Assert.InRange(hand.transform.position.x, 0.9f, 1.1f);

        // Letting go disables layDown and sets the next-level button's bool2, and 2.1 s later the
        // hand sits at (3, 4, 0) with only its position frozen.
        hand.GetComponent<HandMove>().OnPointerDown(Tap());
        Assert.False(GameManager.layDown.enabled);
        Assert.True(GameManager.nextLevelButton.GetComponent<Animator>().GetBool("bool2"));
        Host.Run(2.1f);
        Assert.Equal(new Vector3(3, 4, 0), hand.transform.position);
        Assert.Equal(RigidbodyConstraints2D.FreezePosition, hand.GetComponent<Rigidbody2D>().constraints);
    }

    [Fact]
    public void J19_HandMoveAlongItsPointsAndTheHintCountsTouches()
    {
        Play();
        GameObject hand = MovingHand(false);
        // Without twoPoints the hand reaches (1, 4, 0) by 1.02 s and is near x 2, the middle
        // point, a second later.
        Host.Run(1.02f);
        Assert.Equal(new Vector3(1, 4, 0), hand.transform.position);
        Host.Run(1.0f);
        Assert.InRange(hand.transform.position.x, 1.9f, 2.1f);

        HandHint hint = Live<HandHint>(Piece("Hint", level.transform, typeof(HandHint)));
        // boolLay reads 1 after the press and 2 after the release, and nextLevelMayBlink ends
        // false.
        hint.OnPointerDown(Tap());
        Assert.Equal(1, MouthMove.boolLay);
        hint.OnPointerUp(Tap());
        Assert.Equal(2, MouthMove.boolLay);
        Assert.False(GameManager.nextLevelMayBlink);
    }

    [Fact]
    public void J20_MouthWearsItsSkinAndFollowsADragAlongXWithinItsBounds()
    {
        Play();
        GameObject mouth = level.transform.Find("Mouth").gameObject;
        // The mouth wears person_0 as its second child and its 3D BoxCollider starts disabled.
        Assert.Equal("person_0(Clone)", mouth.transform.GetChild(1).name);
        Assert.False(mouth.GetComponent<BoxCollider>().enabled);
        Camera camera = Camera.main;
        mouth.GetComponent<MouthMove>().OnPointerDown(Tap());
        // A drag is built from pointer down, the mouse held at the mouth's screen position and
        // OnMouseDown; aiming at (4, 3) leaves the mouth at (2.5, -2.23, 100), so x is capped at
        // 2.5, y does not follow, and savedPosition matches.
        Input.mousePosition = camera.WorldToScreenPoint(mouth.transform.position);
        Input.SetMouseButton(0, true);
        mouth.SendMessage("OnMouseDown");
        Input.mousePosition = camera.WorldToScreenPoint(new Vector3(4, 3, 100));
        Host.Step();
        Assert.Equal(new Vector3(2.5f, -2.23f, 100), mouth.transform.position);
        Assert.Equal(mouth.transform.position, MouthMove.savedPosition);
        Input.mousePosition = camera.WorldToScreenPoint(new Vector3(-1, 0, 100));
        Host.Step();
        Assert.Equal(-1, mouth.transform.position.x, 3);

        // Once layDown is disabled the drag no longer moves the mouth.
        GameManager.layDown.enabled = false;
        Input.mousePosition = camera.WorldToScreenPoint(new Vector3(1, 0, 100));
        Host.Step();
        Assert.Equal(-1, mouth.transform.position.x, 3);
    }

    [Fact]
    public void J20_TutorialTriggersShowHintsAndPlaceTheMouth()
    {
        Play();
        GameObject mouthObject = level.transform.Find("Mouth").gameObject;
        GameObject lips = Scene.Obj("Mouth", mouthObject.transform, typeof(BoxCollider2D));
        GameObject spot = Scene.Obj("Spot", level.transform);
        spot.transform.position = new Vector3(1.5f, -2, 0);
        // At hintStage 1, rhythmControl1 shows images[0] on waking; the lips' contact moves the
        // mouth object to spot, sets boolLay to 1, shows images[1] and enables control[1]'s
        // collider, and a repeated contact leaves boolLay at 1.
        GameManager.hintStage = 1;
        GameObject first = Piece("Step1", level.transform, typeof(rhythmControl1));
        Live<rhythmControl1>(first, r => r.pos = spot);
        Host.Step();
        Assert.True(GameManager.images[0].activeSelf);
        MouthMove.boolLay = 0;
        Trigger("OnTriggerEnter2D", first, lips);
        Assert.Equal(spot.transform.position, mouthObject.transform.position);
        Assert.Equal(1, MouthMove.boolLay);
        Assert.True(GameManager.images[1].activeSelf);
        Assert.True(GameManager.control[1].GetComponent<BoxCollider2D>().enabled);
        Trigger("OnTriggerEnter2D", first, lips);
        Assert.Equal(1, MouthMove.boolLay);

        // rhythmControl2 shows images1[0] on waking and images1[1] on the lips' contact.
        GameObject second = Piece("Step2", level.transform, typeof(rhythmControl2));
        Live<rhythmControl2>(second, r => r.pos = spot);
        Host.Step();
        Assert.True(GameManager.images1[0].activeSelf);
        Trigger("OnTriggerEnter2D", second, lips);
        Assert.True(GameManager.images1[1].activeSelf);

        // With chapter 1 level 1 passed, meat entering rhythmControl enables control[1]'s collider
        // and leaving disables it, and the hint image stays hidden, also after the record moves to
        // the passed chapter 2 level 5.
        Query("UPDATE minorlevel SET lock=2 WHERE level=1 and majorhurdles=1");
        GameObject image = Scene.Obj("Hint", level.transform);
        image.SetActive(false);
        GameObject third = Piece("Step3", level.transform, typeof(rhythmControl));
        Live<rhythmControl>(third, r => r.image = image);
        Trigger("OnTriggerEnter2D", third, meat);
        Assert.True(GameManager.control[1].GetComponent<BoxCollider2D>().enabled);
        Assert.False(image.activeSelf);
        Trigger("OnTriggerExit2D", third, meat);
        Assert.False(GameManager.control[1].GetComponent<BoxCollider2D>().enabled);
        MainUIManager.LargeCheckpointRecord = "2";
        MainUIManager.MinorCheckpointRecord2 = "5";
        Query("UPDATE minorlevel SET lock=2 WHERE level=5 and majorhurdles=2");
        Trigger("OnTriggerEnter2D", third, meat);
        Assert.False(image.activeSelf);
    }

    [Fact]
    public void J21_RopeIsDrawnThroughItsLinksAndChangesMaterialWhenBurntOrPainted()
    {
        Play();
        Transform rope = level.transform.Find("Rope");
        LineRenderer line = rope.GetComponent<LineRenderer>();
        Assert.Equal("rope_0", line.material.name);
        // layDown is chain 1's hinge; moving chain 6 shows that the line has six points and the
        // last one follows that link.
        Assert.Same(rope.Find("chain 1").GetComponent<HingeJoint2D>(), GameManager.layDown);
        meat.transform.position = new Vector3(2, 1, 0);
        Host.Step();
        Assert.Equal(6, line.positionCount);
        Assert.Equal(new Vector3(2, 1, 0), line.GetPosition(5));

        GameObject grill = Live<barbecue>(Piece("Grill", level.transform, typeof(barbecue))).gameObject;
        // The two contacts, meat then the rope's first child, play Musics[7] once in total, set
        // rope_-1 on both the renderer and UseLineRenderer, and retag every rope child NO.
        Trigger("OnTriggerEnter2D", grill, meat);
        Trigger("OnTriggerEnter2D", grill, rope.GetChild(0).gameObject);
        Assert.Equal(1, Played(7));
        Assert.Equal("rope_-1", line.material.name);
        Assert.Equal("rope_-1", rope.GetComponent<UseLineRenderer>().ropeMaterial.name);
        Assert.All(rope.Cast<Transform>(), t => Assert.Equal("NO", t.tag));

        GameObject gate = Scene.Obj("Gate", level.transform, typeof(Animator));
        GameObject wash = Scene.Obj("Wash", gate.transform, typeof(Animator), typeof(animatioControl2));
        GameObject water = Live<animatioControl3>(Piece("Water", wash.transform, typeof(animatioControl3))).gameObject;
        Host.Step();
        // Meat leaving the water restores rope_0 and the Level tag; the wash animator's bool1 is
        // set and cleared 0.35 s later, then the gate's bool1 is set and cleared after another
        // 0.35 s.
        Trigger("OnTriggerExit2D", water, meat);
        Assert.Equal("rope_0", line.material.name);
        Assert.All(rope.Cast<Transform>(), t => Assert.Equal("Level", t.tag));
        Assert.True(wash.GetComponent<Animator>().GetBool("bool1"));
        Host.Run(0.35f);
        Assert.False(wash.GetComponent<Animator>().GetBool("bool1"));
        Assert.True(gate.GetComponent<Animator>().GetBool("bool1"));
        Host.Run(0.35f);
        Assert.False(gate.GetComponent<Animator>().GetBool("bool1"));

        // The paint sits under an object named 17; its collision with meat sets rope_0_0 and plays
        // Musics[7] a second time.
        GameObject paint = Live<actinoerythrin>(Piece("Paint", Scene.Obj("17", level.transform).transform, typeof(actinoerythrin))).gameObject;
        Collide("OnCollisionEnter2D", paint, meat);
        Assert.Equal("rope_0_0", line.materials[0].name);
        Assert.Equal(2, Played(7));
    }

    [Fact]
    public void J21_SpringsAndJointsLetGoAsTheirScriptsSay()
    {
        Play();
        GameObject holder = Scene.Obj("Holder", level.transform);
        GameObject spring = Scene.Obj("Spring", holder.transform, typeof(SpringJoint2D));
        GameObject bumper = Live<CollisionDetection>(Piece("Bumper", Scene.Obj("Arm", holder.transform).transform, typeof(CollisionDetection))).gameObject;
        // The bumper's collision plays Musics[5], and 2.1 s later the Spring joint under the same
        // Holder is disabled.
        Collide("OnCollisionEnter2D", bumper, meat);
        Assert.Equal(1, Played(5));
        Host.Run(2.1f);
        Assert.False(spring.GetComponent<SpringJoint2D>().enabled);

        // PaperDrop keeps its spring enabled 0.2 s after the contact and disables it by 0.4 s.
        GameObject paper = Live<PaperDrop>(Piece("Paper", level.transform, typeof(PaperDrop), typeof(SpringJoint2D))).gameObject;
        Trigger("OnTriggerEnter2D", paper, meat);
        Host.Run(0.2f);
        Assert.True(paper.GetComponent<SpringJoint2D>().enabled);
        Host.Run(0.2f);
        Assert.False(paper.GetComponent<SpringJoint2D>().enabled);

        // The crowbar's distance starts at 0; a second of stay contact grows it to about 0.25 and
        // sets meat drag to 2, and exit resets both to 0.
        GameObject bar = Live<crowbar>(Piece("Crowbar", level.transform, typeof(crowbar), typeof(SpringJoint2D)), c => c.GetComponent<SpringJoint2D>().distance = 0).gameObject;
        Host.Step();
        Trigger("OnTriggerStay2D", bar, meat);
        Host.Run(1);
        Assert.InRange(bar.GetComponent<SpringJoint2D>().distance, 0.24f, 0.26f);
        Assert.Equal(2, meat.GetComponent<Rigidbody2D>().drag);
        Trigger("OnTriggerExit2D", bar, meat);
        Assert.Equal(0, bar.GetComponent<SpringJoint2D>().distance);
        Assert.Equal(0, meat.GetComponent<Rigidbody2D>().drag);

        GameObject thread = Piece("Thread", level.transform, typeof(LineRenderer), typeof(lineation));
        // The thread runs from Move1 to the meat, so after one frame its second point is the
        // meat's position.
        Live<lineation>(thread, l => l.v3 = new[] { level.transform.Find("Move1"), meat.transform });
        Host.Step();
        Assert.Equal(meat.transform.position, thread.GetComponent<LineRenderer>().GetPosition(1));
    }
}
