/*
 * Exercises level pieces by building small scene hierarchies under the level, starting the piece
 * components through Live, and then sending collision or trigger messages with Collide and
 * Trigger. Every test calls Play before building anything. The clock is then advanced with
 * Host.Step and Host.Run, and each test checks Rigidbody2D constraints, Image alpha, active flags,
 * destroyed objects, static counters and how often sounds were played. AssertCaught gathers the
 * checks shared by every trap: the group is pinned, the glow is shown and the current level is
 * swapped at a given time. Several static fields are set to known values before they are checked,
 * because statics keep their values across tests in the same process.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J22 frozen pieces, J23 traps, J24 movers, J25 bubbles, J26 portals.</summary>
public class PiecesTests : Gameplay
{
    /// <summary>
    /// Builds a piece with a Rigidbody2D and an Image that starts with every constraint set, so a
    /// release shows up as a change in constraints.
    /// </summary>
    static GameObject Body(string name, Transform parent)
    {
        GameObject go = Scene.Obj(name, parent, typeof(Rigidbody2D), typeof(Image));
        go.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
        return go;
    }
    /// <summary>
    /// Any constraint other than None counts as frozen, so a body pinned only in position also
    /// reads as frozen here.
    /// </summary>
    static bool Frozen(GameObject go) { return go.GetComponent<Rigidbody2D>().constraints != RigidbodyConstraints2D.None; }

    [Fact]
    public void J22_CoralReleasesPiecesByTheRulesOfTheirNames()
    {
        Play();
        // Every coral piece is parented to this one object, so a release rule can reach sibling
        // pieces through their shared parent.
        Transform coral = Scene.Obj("Coral", level.transform).transform;
        string[] names = { "A-1-1", "A-2-0", "A-3-1", "B-2-0", "D-1-1", "D-4-0", "D-2-2", "X-1-0-0", "Image (10)", "Image (9)", "Image (8)" };
        GameObject[] pieces = names.Select(n => Body(n, coral)).ToArray();
        // Adds a "Hit" child with coralWay1 to the named piece, collides it with the meat and
        // returns the hit child. Because it looks names up with Array.IndexOf, each name must
        // appear exactly once in names.
        GameObject Hit(string n) { GameObject h = Live<coralWay1>(Piece("Hit", pieces[System.Array.IndexOf(names, n)].transform, typeof(coralWay1))).gameObject; Collide("OnCollisionEnter2D", h, meat); return h; }

        // The first hit comes from a child of the "Untagged" group rather than the meat, and the
        // next assertion expects "A-2-0" to stay frozen after it.
        Collide("OnCollisionEnter2D", Live<coralWay1>(Piece("Hit", pieces[1].transform, typeof(coralWay1))).gameObject, Group("Untagged").transform.GetChild(0).gameObject);
        Assert.True(Frozen(pieces[1]));
        Hit("A-2-0");
        // After the meat hits "A-2-0", the test expects "A-2-0" and "A-3-1" to be released while
        // "A-1-1" and "B-2-0" stay frozen.
        Assert.Equal(new[] { true, false, false, true }, pieces.Take(4).Select(Frozen).ToArray());
        Hit("D-1-1");
        // Hitting "D-1-1" is expected to release "D-1-1" and "D-2-2" but leave "D-4-0" frozen.
        Assert.Equal(new[] { false, true, false }, pieces.Skip(4).Take(3).Select(Frozen).ToArray());
        Hit("X-1-0-0");
        Assert.False(Frozen(pieces[7]));
        // "X-1-0-0" releases itself, and "A-1-1" must still be frozen after all three hits.
        Assert.True(Frozen(pieces[0]));

        GameObject big = pieces[8];
        // "Image (10)" gets coralWay rather than coralWay1, and a single meat hit on it must leave
        // it, "Image (9)" and "Image (8)" all released.
        Live<coralWay>(big.AddComponent<coralWay>().gameObject);
        Collide("OnCollisionEnter2D", big, meat);
        Assert.False(Frozen(big) || Frozen(pieces[9]) || Frozen(pieces[10]));
    }

    [Fact]
    public void J22_OnlyTheFirstCollider3ReactsAndTheDisplayModesFadeOrBlink()
    {
        Play();
        Transform wall = Scene.Obj("Wall", level.transform).transform;
        // Two parents, named "1" and "2", sit under one wall, and each holds a display component
        // and a Rigidbody2D.
        GameObject[] parents = new[] { "1", "2" }.Select(n => Piece(n, wall, typeof(Rigidbody2D), typeof(Image), typeof(ObjectWinAndHideDisplay))).ToArray();
        GameObject[] hits = parents.Select(p => Piece("Hit", p.transform, typeof(collider3))).ToArray();
        // Both displays show hidden content with a TimeToTisappear of 100, and the bodies are
        // frozen inside the same setup callback.
        foreach (GameObject p in parents) Live<ObjectWinAndHideDisplay>(p, d => { d.Object = ObjectWinAndHideDisplay.WinAndHideDisplay.ShowHiddenFiles; d.TimeToTisappear = 100; p.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll; });
        foreach (GameObject h in hits) Live<collider3>(h, c => c.speed = 0.5f);
        // One frame passes before the collisions are sent.
        Host.Step();
        Collide("OnCollisionEnter2D", hits[0], meat);
        Collide("OnCollisionEnter2D", hits[1], meat);
        // Both hits reach the meat, but sound 9 must play only once, and only the first parent is
        // released.
        Assert.Equal(1, Played(9));
        Assert.False(Frozen(parents[0]));
        Assert.True(Frozen(parents[1]));
        // The second parent stays frozen and fully transparent at first, then is expected to be
        // opaque once Host.Run(0.55f) has passed.
        Assert.Equal(0, parents[1].GetComponent<Image>().color.a);
        Host.Run(0.55f);
        Assert.Equal(1, parents[1].GetComponent<Image>().color.a);

        GameObject fade = Piece("Fade", level.transform, typeof(Image), typeof(ObjectWinAndHideDisplay));
        // Conceal mode, with a TimeToTisappear of 0.5 and a speed of 0.1.
        Live<ObjectWinAndHideDisplay>(fade, d => { d.Object = ObjectWinAndHideDisplay.WinAndHideDisplay.Conceal; d.TimeToTisappear = 0.5f; d.HideThe_speed = 0.1f; });
        Host.Run(0.45f);
        // At 0.45 s, still before the 0.5 delay, alpha must still be 1. After 1.5 s more it must
        // have dropped below 0.05.
        Assert.Equal(1, fade.GetComponent<Image>().color.a);
        Host.Run(1.5f);
        Assert.True(fade.GetComponent<Image>().color.a < 0.05f);

        GameObject show = Piece("Show", level.transform, typeof(Image), typeof(ObjectWinAndHideDisplay));
        // Starts fully transparent. In ShowHiddenFiles mode it must pass an alpha of 0.95 within 2
        // s.
        Live<ObjectWinAndHideDisplay>(show, d => { d.GetComponent<Image>().color = new Color(1, 1, 1, 0); d.Object = ObjectWinAndHideDisplay.WinAndHideDisplay.ShowHiddenFiles; d.TimeToTisappear = 0.5f; d.HideThe_speed = 0.05f; });
        Host.Run(2);
        Assert.True(show.GetComponent<Image>().color.a > 0.95f);
    }

    [Fact]
    public void J22_PiecesFallFadeOrAreRemovedOnContact()
    {
        Play();
        GameObject box = Live<colliderWay>(Piece("Box", Scene.Obj("Crate", level.transform).transform, typeof(colliderWay), typeof(PolygonCollider2D))).gameObject;
        Host.Step();
        Collide("OnCollisionEnter2D", box, meat);
        Assert.False(box.GetComponent<PolygonCollider2D>().enabled);
        Assert.NotNull(box.transform.parent.GetComponent<Rigidbody2D>());

        GameObject nut = Body("Nut", level.transform);
        // "Shell" is the nut's first child. It must stay active after the opener below is switched
        // off.
        Scene.Obj("Shell", nut.transform);
        GameObject opener = Live<coco>(Piece("Opener", nut.transform, typeof(coco))).gameObject;
        // The opener reacts to the meat leaving its trigger. The nut is then unfrozen and the
        // opener is inactive.
        Trigger("OnTriggerExit2D", opener, meat);
        Assert.False(Frozen(nut));
        Assert.False(opener.activeSelf);
        Assert.True(nut.transform.GetChild(0).gameObject.activeSelf);

        GameObject glass = Live<animatioControl4>(Piece("Glass", level.transform, typeof(animatioControl4))).gameObject;
        GameObject one = Scene.Obj("1", level.transform);
        GameObject sink = Live<cocoway>(Piece("Sink", level.transform, typeof(cocoway))).gameObject;
        GameObject stone = Scene.Obj("Stone", level.transform, typeof(PolygonCollider2D));
        // The stone gets tag "X" before it enters the gap's trigger. The test expects its collider
        // to be disabled afterwards.
        stone.tag = "X";
        GameObject gap = Live<NewBehaviourScript1>(Piece("Gap", level.transform, typeof(NewBehaviourScript1))).gameObject;
        GameObject top = Scene.Obj("Top", level.transform);
        GameObject breaker = Live<colliderWay4>(Piece("Breaker", Scene.Obj("Mid", top.transform).transform, typeof(colliderWay4))).gameObject;
        // A root object tagged "player1" collides with the breaker, and the test then expects the
        // breaker's ancestor "Top" to be destroyed.
        GameObject player = Scene.Obj("Player");
        player.tag = "player1";
        Host.Step();
        Collide("OnCollisionEnter2D", glass, meat);
        Trigger("OnTriggerEnter2D", sink, one);
        Trigger("OnTriggerEnter2D", gap, stone);
        Collide("OnCollisionEnter2D", breaker, player);
        // Unity destroys objects at the end of a frame, so one more step has to pass before the
        // destroyed objects compare equal to null.
        Host.Step();
        // Uses Unity's overloaded null check, which is true for destroyed objects. "Glass", "1"
        // and "Top" must all be gone.
        Assert.True(glass == null && one == null && top == null);
        Assert.False(stone.GetComponent<PolygonCollider2D>().enabled);
    }

    [Fact]
    public void J22_LeavesBellsAndKnocksSoundAsTheyRearm()
    {
        Play();
        GameObject tree = Scene.Obj("Tree", level.transform, typeof(Animator));
        GameObject leaf = Live<yezi>(Piece("Leaf", tree.transform, typeof(yezi))).gameObject;
        GameObject bell = Live<xiu>(Piece("Bell", Scene.Obj("29", level.transform).transform, typeof(xiu))).gameObject;
        GameObject wood = Live<collide>(Piece("Wood", level.transform, typeof(collide))).gameObject;
        GameObject stick = Scene.Obj("Stick", level.transform);
        Host.Step();
        Collide("OnCollisionEnter2D", leaf, meat);
        // The second leaf hit adds no sound: sound 5 plays once, and the tree's Animator gets
        // "bool1" set.
        Collide("OnCollisionEnter2D", leaf, meat);
        Assert.Equal(1, Played(5));
        Assert.True(tree.GetComponent<Animator>().GetBool("bool1"));
        Collide("OnCollisionEnter2D", bell, meat);
        // Two quick bell hits add one more play of sound 5, giving 2 in all. After Host.Run(0.55f)
        // a third hit makes it 3, so the bell is expected to rearm within that time.
        Collide("OnCollisionEnter2D", bell, meat);
        Assert.Equal(2, Played(5));
        Host.Run(0.55f);
        Collide("OnCollisionEnter2D", bell, meat);
        Assert.Equal(3, Played(5));

        // collide.ABool is static, so it is set to 0 here before the knocks are sent.
        collide.ABool = 0;
        Trigger("OnTriggerEnter2D", wood, stick);
        Trigger("OnTriggerEnter2D", wood, Scene.Obj("Other", level.transform));
        // Three entries within one window, from the stick, another object and the meat, must give
        // one play of sound 1, and lastKnocked must hold the stick, which entered first.
        Trigger("OnTriggerEnter2D", wood, meat);
        Assert.Equal(1, Played(1));
        Assert.Same(stick, GameManager.lastKnocked);
        Host.Run(0.55f);
        // After 0.55 s a knock from a new object plays sound 1 again, so the count becomes 2.
        Trigger("OnTriggerEnter2D", wood, Scene.Obj("Other", level.transform));
        Assert.Equal(2, Played(1));
    }

    /// <summary>
    /// Checks every direct child of the group for the given constraints, checks that the "chain
    /// 6/Mark/Glow" object is active, and checks that the current level object still exists 0.1 s
    /// before restartAfter. The same object must be gone 0.1 s after it, and no ArticleLevel popup
    /// may be open. With restartAfter 2, for example, the two checks fall at 1.9 s and 2.1 s.
    /// </summary>
    void AssertCaught(GameObject group, RigidbodyConstraints2D constraints, float restartAfter)
    {
        Assert.All(group.transform.Cast<Transform>(), t => Assert.Equal(constraints, t.GetComponent<Rigidbody2D>().constraints));
        Assert.True(group.transform.Find("chain 6/Mark/Glow").gameObject.activeSelf);
        GameObject shown = CurrentLevel();
        Host.Run(restartAfter - 0.1f);
        Assert.True(shown != null);
        Host.Run(0.2f);
        Assert.True(shown == null);
        Assert.DoesNotContain(kAlertTypes.ArticleLevel, Popups());
    }

    /// <summary>
    /// Pins position on both axes but not rotation. Some traps add FreezeRotation on top of this.
    /// </summary>
    const RigidbodyConstraints2D Pinned = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY;

    [Fact]
    public void J23_ChristmasAndMagneticTrapsHoldTheMeatAndRestartTheTry()
    {
        Play();
        GameObject group = Group();
        GameObject tree = Live<ChristmasWay>(Piece("Tree", null, typeof(ChristmasWay))).gameObject;
        Host.Step();
        // Child 2 is sent first, and child 3 is sent 0.5 s later. The catch is then expected to
        // restart the try 1.5 s after the last entry.
        Trigger("OnTriggerEnter2D", tree, group.transform.GetChild(2).gameObject);
        Host.Run(0.5f);
        Trigger("OnTriggerEnter2D", tree, group.transform.GetChild(3).gameObject);
        AssertCaught(group, Pinned | RigidbodyConstraints2D.FreezeRotation, 1.5f);
        // The level object that replaces the restarted one must still exist 0.5 s later.
        GameObject next = CurrentLevel();
        Host.Run(0.5f);
        Assert.True(next != null);
        Transform glow = group.transform.Find("chain 6/Mark/Glow");
        // The "way" message must grow the glow's x scale to 28 within 2 s, and "way1" must shrink
        // it back to 0 within three decimal places.
        tree.SendMessage("way");
        Host.Run(2);
        Assert.Equal(28, glow.localScale.x);
        tree.SendMessage("way1");
        Host.Run(2);
        Assert.Equal(0, glow.localScale.x, 3);

        group = Group();
        GameObject magnet = Live<magnetic>(Piece("Magnet", null, typeof(magnetic))).gameObject;
        Host.Step();
        Host.Run(2.1f);
        // The magnet has to reach 270 degrees on z within 2.1 s without any contact. It must still
        // read 270 after the catch and a further 1.5 s.
        Assert.Equal(270, magnet.transform.eulerAngles.z, 1);
        Trigger("OnTriggerEnter2D", magnet, group.transform.GetChild(0).gameObject);
        AssertCaught(group, Pinned, 2);
        Host.Run(1.5f);
        Assert.Equal(270, magnet.transform.eulerAngles.z, 1);
    }

    [Fact]
    public void J23_LasersAndCollidersHoldTheMeatAndRestartTheTry()
    {
        Play();
        GameObject room = Piece("Room", null, typeof(laserWay));
        GameObject[] beams = Enumerable.Range(0, 4).Select(i => Scene.Obj("Beam " + i, room.transform)).ToArray();
        // Gives the laserWay all four beams before it starts. Only beam 0 has the laser component
        // that catches the meat.
        Live<laserWay>(room, l => l.Obj = beams);
        GameObject beam = Live<laser>(Piece("Laser", beams[0].transform, typeof(laser))).gameObject;
        Host.Run(0.6f);
        // After 0.6 s only the first beam is active.
        Assert.Equal(new[] { true, false, false, false }, beams.Select(b => b.activeSelf).ToArray());
        GameObject group = Group();
        Trigger("OnTriggerEnter2D", beam, group.transform.GetChild(0).gameObject);
        Host.Run(0.25f);
        AssertCaught(group, Pinned, 2);
        var lit = new System.Collections.Generic.HashSet<int>();
        // Over 300 frames at most one beam may be lit at a time. Across those frames all four
        // beams must have been lit at least once.
        for (int frame = 0; frame < 300; frame++) { Host.Step(); lit.UnionWith(Enumerable.Range(0, 4).Where(i => beams[i].activeSelf)); Assert.True(beams.Count(b => b.activeSelf) <= 1); }
        Assert.Equal(4, lit.Count);
        while (!beam.activeInHierarchy) Host.Step();
        Trigger("OnTriggerEnter2D", beam, group.transform.GetChild(1).gameObject);
        GameObject next = CurrentLevel();
        Host.Run(2.5f);
        // The level object current after the second hit is expected to still exist 2.5 s later.
        Assert.True(next != null);

        group = Group();
        GameObject swing = Scene.Obj("Swing", null, typeof(Animator));
        GameObject hook = Live<colliderWay1>(Piece("Hook", swing.transform, typeof(colliderWay1))).gameObject;
        Host.Step();
        GameManager.Map26 = 0;
        // This trap reacts to OnTriggerStay2D, with group child 5. It must stop the swing's
        // Animator by setting its speed to 0.
        Trigger("OnTriggerStay2D", hook, group.transform.GetChild(5).gameObject);
        Assert.Equal(0, swing.GetComponent<Animator>().speed);
        AssertCaught(group, Pinned | RigidbodyConstraints2D.FreezeRotation, 2);
        Assert.Equal(1, GameManager.Map26);

        group = Group();
        GameObject net = Live<colliderWay3>(Piece("Net", null, typeof(colliderWay3))).gameObject;
        Host.Step();
        Trigger("OnTriggerEnter2D", net, group.transform.GetChild(1).gameObject);
        AssertCaught(group, Pinned | RigidbodyConstraints2D.FreezeRotation, 2);
    }

    [Fact]
    public void J24_MoversGoBackAndForthAndTurn()
    {
        Play();
        // Three markers are placed at x 0, 1 and 2. The first two are the ends of the two-point
        // movers, and all three are the stops of shiftWay3.
        Transform a = Scene.Obj("A", level.transform).transform, b = Scene.Obj("B", level.transform).transform, c = Scene.Obj("C", level.transform).transform;
        b.position = new Vector3(1, 0, 0);
        c.position = new Vector3(2, 0, 0);
        shiftWay one = Live<shiftWay>(Piece("Shift", level.transform, typeof(shiftWay)), s => { s.target = new[] { a, b }; s.m_speed = 0.1f; });
        shiftWay2 two = Live<shiftWay2>(Piece("Shift2", level.transform, typeof(shiftWay2)), s => { s.target = new[] { a, b }; s.m_speed = 0.1f; });
        shiftWay3 three = Live<shiftWay3>(Piece("Shift3", level.transform, typeof(shiftWay3)), s => { s.target = new[] { a, b, c }; s.m_speed = 0.1f; });
        rotationWay wheel = Live<rotationWay>(Piece("Wheel", level.transform, typeof(rotationWay)), r => r.speed = 2);
        var xs = new[] { new System.Collections.Generic.List<float>(), new System.Collections.Generic.List<float>(), new System.Collections.Generic.List<float>() };
        var turns = new System.Collections.Generic.HashSet<int>();
        for (int frame = 0; frame < 80; frame++)
        {
            Host.Step();
            xs[0].Add(one.transform.position.x); xs[1].Add(two.transform.position.x); xs[2].Add(three.transform.position.x);
            // The y rotation of shiftWay2 is rounded to whole degrees, and over the run it must
            // take only the values 0 and 180.
            turns.Add((int)System.Math.Round(two.transform.eulerAngles.y));
        }
        // Rounded to three places, the x extremes must be 0 and 0.9 for both two-point movers and
        // 0 and 1.9 for shiftWay3, short of the markers at 1 and 2.
        Assert.Equal(new[] { 0f, 0.9f, 0f, 0.9f, 0f, 1.9f }, new[] { xs[0].Min(), xs[0].Max(), xs[1].Min(), xs[1].Max(), xs[2].Min(), xs[2].Max() }.Select(v => (float)System.Math.Round(v, 3)).ToArray());
        // After each track's highest point, some later x must fall below 0.15, which shows that
        // every mover turned back.
        Assert.All(xs, v => Assert.True(v.Skip(v.IndexOf(v.Max())).Min() < 0.15f));
        Assert.Equal(new[] { 0, 180 }, turns.OrderBy(t => t).ToArray());
        Assert.InRange(wheel.transform.eulerAngles.z, Time.time * 2 - 1.5f, Time.time * 2 + 1.5f);
    }

    [Fact]
    public void J24_SpinBallStartsTheWheelAndItsSpeedRamps()
    {
        Play();
        GameObject ball = Live<spinBall>(Piece("1", level.transform, typeof(spinBall)), s => s.spinBall_speed_data = 0.5f).gameObject;
        spinBallMain wheel = Live<spinBallMain>(Piece("Wheel", level.transform, typeof(spinBallMain)));
        Host.Step();
        Trigger("OnTriggerEnter2D", ball, meat);
        // The meat entering the ball sets the static spinBall_bool flag.
        Assert.True(spinBall.spinBall_bool);
        Host.Step();
        // After one frame the speed must move from 0.5 to 0.505.
        Assert.Equal(0.505f, spinBall.spinBall_speed, 4);
        Assert.InRange(wheel.transform.eulerAngles.z, Time.time * 0.505f - 1.5f, Time.time * 0.505f + 1.5f);
        spinBall.spinBall_speed = 1;
        Host.Step();
        // A speed of 1 stays at 1 after a frame, while a speed of 5 becomes 5.01.
        Assert.Equal(1f, spinBall.spinBall_speed);
        spinBall.spinBall_speed = 5;
        Host.Step();
        Assert.Equal(5.01f, spinBall.spinBall_speed, 4);
        spinBall.spinBall_speed = 12;
        spinBall.spinBall_bool = false;
        Host.Step();
        Assert.Equal(10f, spinBall.spinBall_speed);
        Assert.InRange(wheel.transform.eulerAngles.z, 360 - Time.time * 10 % 360 - 1.5f, 360 - Time.time * 10 % 360 + 1.5f);
        Trigger("OnTriggerEnter2D", ball, meat);
        // A new meat entry while the flag is off must not change the speed of 10.
        Assert.Equal(10f, spinBall.spinBall_speed);
    }

    [Fact]
    public void J24_LightsTakeTurnsAndThingsAreSpawnedAndColoured()
    {
        Play();
        // Each light holds a "Bulb" with a CircleCollider2D, and the bulb holds a "Glow" child.
        // Radius reads the bulb's collider.
        GameObject Light(string n) { GameObject l = Scene.Obj(n, level.transform); Scene.Obj("Glow", Scene.Obj("Bulb", l.transform, typeof(CircleCollider2D)).transform); return l; }
        GameObject[] lights = Enumerable.Range(1, 4).Select(i => Light("Light " + i)).ToArray();
        Live<Manager>(Piece("Manager", level.transform, typeof(Manager)), m => { m.speed = 1; m.light1 = new[] { lights[0] }; m.light2 = new[] { lights[1] }; m.light3 = new[] { lights[2] }; m.light4 = new[] { lights[3] }; });
        float Radius(int i) { return lights[i].transform.GetChild(0).GetComponent<CircleCollider2D>().radius; }
        Host.Run(1.05f);
        // At speed 1, after 1.05 s lights 3 and 4 must have radius 0.435 and lights 1 and 2 radius
        // 0. One second later the pairs must have swapped.
        Assert.Equal(new[] { 0f, 0f, 0.435f, 0.435f }, Enumerable.Range(0, 4).Select(Radius).ToArray());
        Host.Run(1.0f);
        Assert.Equal(new[] { 0.435f, 0.435f, 0f, 0f }, Enumerable.Range(0, 4).Select(Radius).ToArray());
        Assert.True(lights[0].transform.Find("Bulb/Glow").gameObject.activeSelf);

        GameObject on = Scene.Obj("On", level.transform), off = Scene.Obj("Off", level.transform);
        off.SetActive(false);
        Live<lightning>(Piece("Storm", level.transform, typeof(lightning)), l => { l.lightning_speet = 0.5f; l.lightningObj = new[] { on, off }; });
        Host.Step();
        Assert.True(!on.activeSelf && off.activeSelf);
        Host.Run(0.55f);
        Assert.True(on.activeSelf && !off.activeSelf);

        GameObject pos = Scene.Obj("Pos", level.transform);
        // The rocks are registered as prefabs through Host.Prefab, so spawned copies can be
        // counted under "Pos".
        GameObject[] rocks = Enumerable.Range(0, 4).Select(i => Host.Prefab(Scene.Obj("Rock " + i))).ToArray();
        Live<generate>(Piece("Quarry", level.transform, typeof(generate)), g => { g.obj = rocks; g.pos = pos; g.speed = 1; });
        GameObject[] tiles = { Scene.Obj("Tile", level.transform, typeof(Image)) };
        Live<RandomColorWay>(Piece("Disco", level.transform, typeof(RandomColorWay)), r => r.OBJ = tiles);
        Host.Step();
        Color first = tiles[0].GetComponent<Image>().color;
        // After one frame the tile's alpha must be 0.12, within three decimal places.
        Assert.Equal(0.12f, first.a, 3);
        Host.Run(2.05f);
        // By 2.05 s later, "Pos" must hold three spawned rocks and the tile's colour must have
        // changed.
        Assert.Equal(3, pos.transform.childCount);
        Assert.NotEqual(first, tiles[0].GetComponent<Image>().color);

        GameObject gone = Live<RemoveSelf>(Piece("Spark", level.transform, typeof(RemoveSelf))).gameObject;
        // Removeself is called directly, and the object must be destroyed by the next frame.
        gone.GetComponent<RemoveSelf>().Removeself();
        Host.Step();
        Assert.True(gone == null);
    }

    [Fact]
    public void J24_BulletsFlyAtTheirTargetsInAlternatingWaves()
    {
        Play();
        GameObject field = Piece("Field", level.transform, typeof(BulletWay));
        GameObject bullets = Scene.Obj("Bullets", field.transform);
        GameObject[] shots = Enumerable.Range(0, 16).Select(i => Piece("Bullet " + i, bullets.transform, typeof(Bullet))).ToArray();
        // Each bullet gets a "Hit" child tagged "X" and a fully transparent "Marker" Image. The
        // triggers below use these children.
        foreach (GameObject s in shots) { Scene.Obj("Hit", s.transform).tag = "X"; Scene.Obj("Marker", s.transform, typeof(Image)).GetComponent<Image>().color = new Color(1, 1, 1, 0); Live<Bullet>(s, x => x.Speed = 1); }
        GameObject[] spots = Enumerable.Range(0, 16).Select(i => Scene.Obj("Spot " + i, field.transform)).ToArray();
        // Spots alternate in x between -3 for even indices and 3 for odd ones, and each sits at y
        // equal to its index.
        for (int i = 0; i < 16; i++) spots[i].transform.position = new Vector3(i % 2 == 0 ? -3 : 3, i, 0);
        GameObject[] starts = Enumerable.Range(0, 4).Select(i => Scene.Obj("Start " + i, field.transform)).ToArray();
        GameObject wave1 = Piece("Wave1", field.transform, typeof(BulletWay1)), wave2 = Piece("Wave2", field.transform, typeof(BulletWay2));
        Live<BulletWay>(field, w => { w._Bullet = shots; w._BulletObjS = spots; w.objs = starts; });
        Live<BulletWay1>(wave1);
        Live<BulletWay2>(wave2);
        Host.Step();
        Assert.Equal(-3, shots[8].transform.position.x);
        // After the first frame bullets 8 and 9 must both be at x -3. After 0.5 s bullet 8 must
        // have moved right while bullet 10 is still at -3.
        Assert.Equal(-3, shots[9].transform.position.x);
        Host.Run(0.5f);
        Assert.True(shots[8].transform.position.x > -3);
        Assert.Equal(-3, shots[10].transform.position.x);

        GameObject hit = shots[3].transform.GetChild(0).gameObject;
        Trigger("OnTriggerEnter2D", wave1, hit);
        // A wave1 hit on bullet 3 leaves its marker transparent, and a following wave2 hit must
        // make it opaque.
        Assert.Equal(0, shots[3].transform.GetChild(1).GetComponent<Image>().color.a);
        Trigger("OnTriggerEnter2D", wave2, hit);
        Assert.Equal(1, shots[3].transform.GetChild(1).GetComponent<Image>().color.a);
        Assert.Equal(0, BulletWay1._BulletData);
        Assert.Equal(1, BulletWay2._BulletData);
        // After wave1 then wave2, the static counters must read 0 for BulletWay1, 1 for BulletWay2
        // and 2 for BulletWay. Bullet 0 must also have moved to x 3.
        Assert.Equal(2, BulletWay._BulletData);
        Assert.Equal(3, shots[0].transform.position.x);
        Trigger("OnTriggerEnter2D", wave2, hit);
        // A second wave2 hit in a row leaves BulletWay's count at 2. The wave1 hit after it sets
        // BulletWay2 to 0 and BulletWay1 to 3, and bullet 9 must be back at x -3.
        Assert.Equal(2, BulletWay._BulletData);
        Trigger("OnTriggerEnter2D", wave1, hit);
        Assert.Equal(0, BulletWay2._BulletData);
        Assert.Equal(3, BulletWay1._BulletData);
        Assert.Equal(-3, shots[9].transform.position.x);
        Host.Run(1.6f);
    }

    [Fact]
    public void J24_WaterSlowsTheMeatDriftsTheRopeAndBlackHolesPull()
    {
        Play();
        // Sets the pond's drag to 10, its movement flag on and Move to 1.
        GameObject pond = Live<resistance>(Piece("Pond", level.transform, typeof(resistance)), r => { r.ResistanceMove = true; r.Move = 1; r.Drag = 10; }).gameObject;
        scene.gameManager.Music.Play();
        Host.Step();
        // Starting the pond is expected to stop the game manager's music within one frame.
        Assert.False(scene.gameManager.Music.isPlaying);
        float x = meat.transform.position.x;
        Trigger("OnTriggerEnter2D", pond, meat);
        // The meat enters twice, but drag must be set to 10 and sound 8 must play only once.
        Trigger("OnTriggerEnter2D", pond, meat);
        Assert.Equal(10, meat.GetComponent<Rigidbody2D>().drag);
        Assert.Equal(1, Played(8));
        Host.Run(1);
        // With Move set to 1, the meat's x must be 0.5 higher after 1 s, within three decimal
        // places.
        Assert.Equal(x + 0.5f, meat.transform.position.x, 3);
        scene.gameManager.Music.Play();
        Trigger("OnTriggerExit2D", pond, meat);
        Assert.Equal(0, meat.GetComponent<Rigidbody2D>().drag);
        Host.Run(1.05f);
        // Music started again while the meat leaves the pond must stop within 1.05 s. Leaving also
        // sets drag back to 0.
        Assert.False(scene.gameManager.Music.isPlaying);

        GameObject river = Live<resistance1>(Piece("River", level.transform, typeof(resistance1)), r => { r.ResistanceMove = true; r.Move = 1; }).gameObject;
        Host.Step();
        x = meat.transform.position.x;
        Trigger("OnTriggerEnter2D", river, meat);
        Host.Run(1);
        // After 1 s the river drift must lie between about 0.435 and about 1.088. The same sound 8
        // plays again, bringing its count to 2.
        Assert.InRange(meat.transform.position.x - x, 2 * 50 / 115f * 0.5f, 2 * 50 / 85f * 0.5f + 0.5f);
        Assert.Equal(2, Played(8));

        GameObject hole = Live<blackHole>(Piece("Hole", level.transform, typeof(blackHole)), h => h.moveSpeed = 5).gameObject;
        // The hole is placed 3 units straight above the meat, so the pull is expected to be upward
        // only, with x velocity 0 within three decimal places.
        hole.transform.position = meat.transform.position + new Vector3(0, 3, 0);
        Trigger("OnTriggerStay2D", hole, meat);
        Assert.True(meat.GetComponent<Rigidbody2D>().velocity.y > 0);
        Assert.Equal(0, meat.GetComponent<Rigidbody2D>().velocity.x, 3);
    }

    [Fact]
    public void J24_FeatherLightsUpAndCarriesAPiece()
    {
        Play();
        GameObject group = Scene.Obj("Kite", level.transform);
        GameObject tail = Scene.Obj("Tail", group.transform);
        // The Rigidbody2D body sits under "Frame" and is the object that must end at the goal
        // position.
        GameObject body = Scene.Obj("Body", Scene.Obj("Frame", group.transform).transform, typeof(Rigidbody2D));
        Scene.Obj("Spare", group.transform);
        // The wings sit under "Deco" and carry the Animator whose "bool1" is checked later. Only
        // the left wing has animatioControl.
        GameObject wings = Scene.Obj("Wings", Scene.Obj("Deco", group.transform).transform, typeof(Animator));
        GameObject left = Scene.Obj("Left", wings.transform, typeof(animatioControl));
        Image[] lights = { Scene.Obj("Light", left.transform, typeof(Image)).GetComponent<Image>(), Scene.Obj("Light", Scene.Obj("Right", wings.transform).transform, typeof(Image)).GetComponent<Image>() };
        foreach (Image i in lights) i.color = new Color(1, 1, 1, 0);
        GameObject goal = Scene.Obj("Goal", level.transform);
        goal.transform.position = new Vector3(2, 2, 0);
        GameObject feather = Live<feather>(Piece("Feather", level.transform, typeof(feather)), f => f.transf = new[] { goal.transform }).gameObject;
        Host.Step();
        Collide("OnCollisionEnter2D", feather, tail);
        Collide("OnCollisionEnter2D", feather, tail);
        tail.tag = "Level";
        // The first two collisions come from the untagged tail. After the tail is tagged "Level",
        // two more collisions must give sound 5 exactly once.
        Collide("OnCollisionEnter2D", feather, tail);
        Collide("OnCollisionEnter2D", feather, tail);
        Assert.Equal(1, Played(5));
        // Both wing lights must become opaque, and the body must reach the goal at (2, 2, 0)
        // within 4.05 s.
        Assert.All(lights, i => Assert.Equal(1, i.color.a));
        Assert.True(wings.GetComponent<Animator>().GetBool("bool1"));
        Host.Run(4.05f);
        Assert.Equal(goal.transform.position, body.transform.position);
    }

    [Fact]
    public void J25_BubblesAreSpawnedGrowCatchAndAreRemoved()
    {
        Play();
        GameObject pos = Scene.Obj("Bubbles", level.transform);
        GameObject popper = Host.Prefab(Scene.Obj("Popper", null, typeof(CircleCollider2D), typeof(Image)));
        popper.tag = "X";
        // The popper is tagged "X". Both prefabs get a Bubble with scale 1.
        popper.AddComponent<Bubble>().scale = 1;
        GameObject bubble = Host.Prefab(Scene.Obj("Bubble", null, typeof(CircleCollider2D), typeof(Image)));
        bubble.AddComponent<Bubble>().scale = 1;
        Scene.Obj("Aim", bubble.transform);
        Live<createBubble>(Piece("Maker", level.transform, typeof(createBubble)), c => { c.pos = pos; c.data = new[] { popper, bubble }; c.createe_speed = 1; });
        Host.Run(1.05f);
        // At spawn speed 1, two bubbles must exist after 1.05 s, and the static Bubble.target must
        // be the "Aim" child of the second one.
        Assert.Equal(2, pos.transform.childCount);
        Assert.Same(pos.transform.GetChild(1).GetChild(0), Bubble.target);
        Bubble caught = pos.transform.GetChild(1).GetComponent<Bubble>();
        // Stops the bubble from moving and sets it to grow 0.01 at a time toward scale 2.
        caught.m_speed = 0; caught.scale_speed = 0.01f; caught.scale = 2;
        Host.Run(0.2f);
        // After 0.2 s the x scale must read 1.1, within three decimal places.
        Assert.Equal(1.1f, caught.transform.localScale.x, 3);
        Trigger("OnTriggerEnter2D", caught.gameObject, meat);
        // Inside the bubble the meat's drag must be 4. When it leaves, drag must go back to 0.
        Assert.Equal(4, meat.GetComponent<Rigidbody2D>().drag);
        Trigger("OnTriggerExit2D", caught.gameObject, meat);
        Assert.Equal(0, meat.GetComponent<Rigidbody2D>().drag);
        // The bubble is moved far off to x 100, and within 1 s it must be destroyed while a third
        // bubble has been spawned.
        caught.transform.position = new Vector3(100, 0, 0);
        Host.Run(1);
        Assert.True(caught == null);
        Assert.Equal(3, pos.transform.childCount);

        GameObject pin = Live<BubbleWay>(Piece("Pin", level.transform, typeof(BubbleWay))).gameObject;
        Host.Step();
        // Child 1 of "Bubbles" must now be tagged "X", which the pin's trigger acts on.
        GameObject x = pos.transform.GetChild(1).gameObject;
        Assert.Equal("X", x.tag);
        Trigger("OnTriggerEnter2D", pin, x);
        Assert.False(x.GetComponent<CircleCollider2D>().enabled);
        // The pin disables that bubble's collider and swaps its sprite for the game manager's _sp.
        // The bubble must be destroyed within 0.1 s.
        Assert.Same(scene.gameManager._sp, x.GetComponent<Image>().sprite);
        Host.Run(0.1f);
        Assert.True(x == null);

        // Uses a tiny "Foam" prefab with scale 0.01. One frame must be enough to create 50
        // children under the cloud.
        GameObject cloud = Live<BubbleGroup>(Piece("Cloud", level.transform, typeof(BubbleGroup)), g => { g.Obj = Host.Prefab(Scene.Obj("Foam")); g.Obj.transform.localScale = new Vector3(0.01f, 0.01f, 1); }).gameObject;
        GameObject spray = Live<bubbleExcel>(Piece("Spray", level.transform, typeof(bubbleExcel))).gameObject;
        Host.Step();
        Assert.Equal(50, cloud.transform.childCount);
        Host.Run(5);
        // After 5 s every foam child's x scale must lie between 0.05 and 0.31.
        Assert.All(cloud.transform.Cast<Transform>(), t => Assert.InRange(t.localScale.x, 0.05f, 0.31f));
        Host.Run(5.1f);
        // The spray object must be destroyed by 10.1 s after it started.
        Assert.True(spray == null);
    }

    [Fact]
    public void J26_PortalsHideTheMeatAndOpenAnExit()
    {
        Play();
        GameObject gate = Piece("Gate", level.transform, typeof(transmission));
        GameObject[] exits = Enumerable.Range(0, 3).Select(i => Scene.Obj("Exit " + i, gate.transform)).ToArray();
        foreach (GameObject e in exits) e.SetActive(false);
        Live<transmission>(gate, t => t.pos = exits);
        GameObject box = Scene.Obj("Box", level.transform, typeof(BoxCollider2D));
        // The door gets the box's collider and a data value of 3. The exits start inactive under
        // the gate.
        GameObject door = Live<portal>(Piece("Door", gate.transform, typeof(portal)), p => { p.box = box.GetComponent<BoxCollider2D>(); p.data = 3; }).gameObject;
        Host.Step();
        GameObject group = Group();
        Trigger("OnTriggerEnter2D", door, group.transform.GetChild(0).gameObject);
        // Group child 0 entering the door leaves the group active. Child 5 hides the group, shows
        // exactly one exit and disables the box collider.
        Assert.True(group.activeSelf);
        Trigger("OnTriggerEnter2D", door, group.transform.GetChild(5).gameObject);
        Assert.False(group.activeSelf);
        Assert.Equal(1, exits.Count(e => e.activeSelf));
        Assert.False(box.GetComponent<BoxCollider2D>().enabled);
        group.SetActive(true);
        Trigger("OnTriggerEnter2D", door, group.transform.GetChild(5).gameObject);
        // Once the group is active again, a second entry by child 5 must leave it active.
        Assert.True(group.activeSelf);

        GameObject shown = Scene.Obj("Shown", level.transform);
        shown.SetActive(false);
        GameObject hatch = Live<portal1>(Piece("Hatch", level.transform, typeof(portal1)), p => p.box = shown).gameObject;
        Host.Step();
        // The hatch, through portal1, hides the group when child 5 enters and activates the object
        // given as its box.
        Trigger("OnTriggerEnter2D", hatch, group.transform.GetChild(5).gameObject);
        Assert.False(group.activeSelf);
        Assert.True(shown.activeSelf);
    }
}
