/*
 * Tests the endless level generator. Pieces are laid end to end at each exit, and a new one is
 * added when the ninja enters the top piece's trigger. Old pieces are switched off and later taken
 * back from their poolers with their parts reset. Piece choice respects a forbidden queue and each
 * piece's required world level and progress. Level builds the generator with one pooler per gate
 * pair, Piece builds a prefab with every part the generator touches, and Trigger plays the ninja
 * entering the newest piece.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelGenerationTests : EngineTest
{
    static GameObject Child(string name, Component parent) => Make<Transform>(name, parent.gameObject).gameObject;

    /// <summary>
    /// Reads activeSelf, so a part counts as on even while its parent piece is off.
    /// </summary>
    static bool On(LevelPiece p, string path) => p.transform.Find(path).gameObject.activeSelf;

    // World level 2: the generator, a piece pooler per (level, progress) pair, the ninja.
    static void Level(int start, int allowed, int queue, params int[] gates)
    {
        InfiniteDataManager.SetWorldLevel("Forest", 2);
        // A fixed seed makes the generator's random choices repeat from run to run.
        Random.InitState(7);
        Engine.Build(() =>
        {
            var gen = Make<LevelGenerator>("Level Generator", null, "Level Generator");
            gen.worldName = "Forest";
            gen.startPieceCount = start;
            gen.allowedPieces = allowed;
            gen.forbiddenQueueSize = queue;
            gen.piecePoolers = new List<LevelPiecePooler>();
            // Gates come in pairs, required level then required progress, and each pair gets its
            // own pooler; for example, 0, 0, 2, 0 makes two poolers, P00 and P20.
            for (int i = 0; i < gates.Length; i += 2)
            {
                gen.piecePoolers.Add(Make<LevelPiecePooler>("Pooler", gen.gameObject));
                gen.piecePoolers.Last().poolPrefab = Piece(gates[i], gates[i + 1]);
            }
            Make<Ninja>("Ninja", null, "Player");
        });
        // One frame runs the generator's start, which lays the first startPieceCount pieces.
        Engine.Frame();
    }

    static GameObject Piece(int level, int progress)
    {
        // Tagged Piece so that Pieces can find every live copy.
        var p = Make<LevelPiece>("P" + level + progress, null, "Piece");
        GameObject g = p.gameObject;
        p.requiredLevel = level; p.requiredProgress = progress;
        p.exitPosition = Child("Exit", p).transform;
        // The exit sits one unit right and ten up, so each laid piece is offset by (1, 10, 0) from
        // the piece below it.
        p.exitPosition.localPosition = new Vector3(1, 10, 0);
        p.generationTrigger = Make<LevelGeneratorTriggerArea>("Trigger", g);
        p.downEntrance = Entrance(g, "Down");
        p.leftEntrance = Entrance(g, "Left");
        var e = Make<LevelElement>("Element", g);
        // Three alternates needing levels 1, 2 and 3; at world level 2 the test expects level 3
        // off and exactly one of the other two on.
        e.alternateObjects = new[] { 1, 2, 3 }.Select(l => new LevelAndObject { gameObject = Child("L" + l, e), requiredLevel = l }).ToList();
        var q = Make<ProgressLevelElement>("Range", g);
        // A progress range of 2 to 4: the target is expected on only for the pieces laid at index
        // 2 and 3.
        q.minProgress = 2; q.maxProgress = 4;
        q.target = Child("Target", q);
        var r = Make<PlatformMoverRandomizer>("Mover", g);
        r.timeScaleVariation = r.moveScaleVariation = .5f;
        var m = r.gameObject.AddComponent<PlatformMover>();
        m.motion = new CurveTicker { curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)) };
        // The mover's local x is expected to equal MotionTime times moveScale along this unit
        // offset.
        m.offset = Vector3.right;
        p.randomizedObjects = new List<GameObject> { e.gameObject, q.gameObject, r.gameObject };
        var s = Make<OddsSpawner>("Spawner", g);
        s.poolPrefab = Make<OddsAndLevel>("Odds", null, "Odds").gameObject;
        // Odds 1 with the override set, so each laid piece is expected to spawn exactly one odds
        // object.
        s.odds = 1; s.overrideOdds = true;
        var u = Make<PowerUpSpawner>("PowerUp", g);
        u.distanceForSpawn = -1; // the ninja never comes near
        u.poolPrefab = s.poolPrefab;
        // Both spawners are parts the generator resets when a piece is recycled.
        p.partsToReset = new List<GameObject> { s.gameObject, u.gameObject };
        s.poolPrefab.SetActive(false);
        // The prefabs start switched off, and FindGameObjectsWithTag skips inactive objects, so
        // only laid copies are counted.
        g.SetActive(false);
        return g;
    }

    static LevelPieceEntrance Entrance(GameObject g, string name)
    {
        var e = Make<LevelPieceEntrance>(name, g);
        e.splitterWall = Make<Splitter>("Splitter", e.gameObject);
        // The part starts one unit up; the first test moves it and expects recycling to put it
        // back.
        Child("Part", e.splitterWall).transform.localPosition = Vector3.up;
        e.regularWall = Child("Wall", e);
        return e;
    }

    // The live pieces bottom up, as they were laid.
    static LevelPiece[] Pieces() => GameObject.FindGameObjectsWithTag("Piece").Select(o => o.GetComponent<LevelPiece>()).OrderBy(p => p.transform.position.y).ToArray();

    // The ninja enters the top trigger; returns the piece added.
    static LevelPiece Trigger()
    {
        // SendMessage with no argument calls the trigger handler; the following frame lets the
        // generator add the next piece.
        Pieces().Last().generationTrigger.SendMessage("OnTriggerEnter2D");
        Engine.Frame();
        return Pieces().Last();
    }

    [Fact]
    public void PiecesLaidAtExitsAddedAtTriggersRecycledAndReset()
    {
        // Three start pieces, four allowed, a queue of 2, and poolers for (0, 0), (2, 0) and (3,
        // 0).
        Level(3, 4, 2, 0, 0, 2, 0, 3, 0);
        LevelPiece[] ps = Pieces();
        Assert.Equal(3, ps.Length);
        Assert.Equal(Vector3.zero, ps[0].transform.position);
        for (int i = 1; i < 3; i++) Assert.Equal(ps[i - 1].exitPosition.position, ps[i].transform.position);
        LevelPiece first = ps[0];
        // The first piece opens downward through a splitter and closes its left side with a plain
        // wall.
        Assert.True(On(first, "Down/Splitter") && On(first, "Left/Wall"));
        Assert.False(On(first, "Down/Wall") || On(first, "Left/Splitter"));
        Transform part = first.transform.Find("Down/Splitter/Part");
        // The part is broken here so that the recycling below can be seen restoring it.
        part.gameObject.SetActive(false);
        part.localPosition = Vector3.zero; // broken by the ninja

        Assert.Equal(ps[2].exitPosition.position, Trigger().transform.position);
        // A trigger fires only once: the piece that caused a new piece has its trigger switched
        // off.
        Assert.False(On(ps[2], "Trigger"));
        Trigger();
        Trigger();
        // After three more pieces the oldest is switched off, and the next trigger takes that same
        // object back.
        Assert.False(first.gameObject.activeSelf);
        Assert.Equal(first, Trigger());
        // The recycled piece has its broken part and its trigger back on.
        Assert.True(On(first, "Down/Splitter/Part") && On(first, "Trigger"));
        Assert.Equal(Vector3.up, part.localPosition);
        // Older pieces keep being switched off as new ones arrive, so five stay live, and each
        // shows exactly one odds object.
        Assert.Equal(5, Pieces().Length);
        Assert.Equal(5, GameObject.FindGameObjectsWithTag("Odds").Length);
    }

    [Fact]
    public void ForbiddenQueueLevelAndProgressGates()
    {
        // One start piece, a queue of 3, and poolers for levels 0 to 3 at progress 0, plus (0, 1)
        // and (0, 9).
        Level(1, 2, 3, 0, 0, 1, 0, 2, 0, 3, 0, 0, 1, 0, 9);
        var names = new List<string> { Pieces()[0].name };
        for (int i = 0; i < 60; i++) names.Add(Trigger().name);
        // With a queue of 3, any three pieces in a row are all different.
        for (int i = 2; i < names.Count; i++) Assert.Equal(3, names.Skip(i - 2).Take(3).Distinct().Count());
        // The piece needing progress 9 never appears before index 9, and it has appeared by the
        // 61st piece.
        Assert.InRange(names.IndexOf("P09(Clone)"), 9, 60);
        // The level 3 piece never appears at world level 2.
        Assert.DoesNotContain("P30(Clone)", names);
        // A up.y of at least .998 allows only a few degrees of tilt.
        Assert.All(Pieces(), p => Assert.InRange(p.transform.up.y, .998f, 1));
    }

    [Fact]
    public void ElementsByLevelAndProgressPlatformsByCurve()
    {
        Level(6, 9, 1, 0, 0);
        LevelPiece[] ps = Pieces();
        for (int i = 0; i < 6; i++)
        {
            Assert.False(On(ps[i], "Element/L3"));
            Assert.NotEqual(On(ps[i], "Element/L1"), On(ps[i], "Element/L2"));
            Assert.Equal(i >= 2 && i < 4, On(ps[i], "Range/Target"));
        }
        // Across six pieces both alternates appear, so the pick is made separately for each piece.
        Assert.Equal(2, ps.Select(p => On(p, "Element/L1")).Distinct().Count());

        CurveTicker c = ps[0].transform.Find("Mover").GetComponent<PlatformMover>().motion;
        Engine.Frame(24);
        // After 24 frames MotionTime is expected at half of timeScale, and the mover's x at
        // MotionTime times moveScale.
        Assert.Equal(.5f * c.timeScale, c.MotionTime, 3);
        Assert.Equal(c.MotionTime * c.moveScale, ps[0].transform.Find("Mover").localPosition.x, 3);
        Engine.Frame(100);
        // After a hundred more frames, MotionTime stays within the curve's 0 to 1 span.
        Assert.InRange(c.MotionTime, 0, 1);
    }
}
