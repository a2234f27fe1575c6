/*
 * Tests a run: scoring and combos, money from spirits, the record line, the chasing saw, death
 * with the score screen and ads, power-ups with their meters, pausing, and assorted scene helpers.
 * Run builds the run scene: the level generator, a main camera carrying the score manager and
 * death screen, the ninja with a body, the saw ten units below it, and a background. Touch
 * delivers a trigger entry with a chosen collider. Engine.Click, Press, Frame and Seconds drive
 * input and time, and the asserts read money, scores and PlayerPrefs through the data manager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using Data = InfiniteDataManager;

public class RunTests : EngineTest
{
    Ninja ninja;
    Collider2D body, sawBody;
    Rigidbody2D rigid;
    InfiniteScoreManager score;
    DeathScreen death;
    SawChaser saw;

    float SawY => saw.transform.position.y;

    /// <summary>
    /// Sends OnTriggerEnter2D to c with the given collider, as if that collider had entered c's
    /// trigger.
    /// </summary>
    static void Touch(Component c, Collider2D other) { c.SendMessage("OnTriggerEnter2D", other); }

    static T New<T>(Component parent = null) where T : Component { return Make<T>(typeof(T).Name, parent ? parent.gameObject : null); }

    static T Add<T>(Component c) where T : Component { return c.gameObject.AddComponent<T>(); }

    /// <summary>
    /// Returns the component so the call can be chained inside an expression.
    /// </summary>
    static T Off<T>(T c) where T : Component { c.gameObject.SetActive(false); return c; }

    /// <summary>
    /// Poolable gives pooled copies WakeUp and ResetForPool, which switch them on and off.
    /// </summary>
    static T Prefab<T>() where T : Component { T c = New<T>(); Add<Poolable>(c); return Off(c); }

    // The run scene.
    void Run()
    {
        Engine.Build(() =>
        {
            var gen = Make<LevelGenerator>("Level Generator", null, "Level Generator");
            gen.worldName = "Forest"; gen.piecePoolers = new List<LevelPiecePooler>();
            // The score manager sits on the camera tagged MainCamera, which the helpers later
            // parent to.
            score = Make<InfiniteScoreManager>("Main Camera", null, "MainCamera");
            Add<Camera>(score); score.collectedMoneyText = New<Text>();
            var scoreText = score.scoreText = New<InfiniteScoreText>();
            scoreText.scoreText = New<Text>(); scoreText.animator = New<Animator>();
            death = Add<DeathScreen>(score);
            var report = Off(New<ScoreScreenAchievementReporter>());
            // The score screen starts off, and its reporter is set to act once it starts.
            death.scoreCanvasObject = report.gameObject; report.activateOnStart = true;
            Add<CanvasScaler>(report); Add<Canvas>(report);
            death.sideButtonsCanvas = Off(New<Transform>()).gameObject;
            ninja = Make<Ninja>("Ninja", null, "Player");
            rigid = Add<Rigidbody2D>(ninja); body = Add<Collider2D>(ninja);
            saw = Make<SawChaser>("Saw", null, "Saw Chaser"); sawBody = Add<Collider2D>(saw);
            // Ten units below the ninja, which starts at the origin.
            saw.transform.position = new Vector3(0, -10);
            saw.chaseStartSpeed = 5; saw.warpDistance = 100;
            saw.continueSlowDownMotion = new CurveTicker { curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)) };
            Make<BackgroundRandomizer>("Background", null, "Background Randomizer");
        });
    }

    static ScoreWall Wall()
    {
        var wall = New<ScoreWall>();
        wall.lightAnimator = New<Animator>(wall);
        wall.secondaryLightRenderer = Add<SpriteRenderer>(wall.lightAnimator);
        var spirits = New<Pooler>(); spirits.poolPrefab = Prefab<Spirit>().gameObject;
        New<ScoreWallSpiritSpawner>().spiritPoolers = new[] { spirits };
        return wall;
    }

    [Fact]
    public void ScoringAndMoney()
    {
        // World level 2, 5 money and a saved high score of 10 before the run.
        Data.SetWorldLevel("Forest", 2); Data.AddMoney(5); Data.RegisterScore(10);
        Run();
        var scorer = New<ScoreTextSpawner>(); var plus = Prefab<AppearingText>();
        scorer.poolPrefab = plus.gameObject; plus.text = Add<Text>(plus);
        var wall = Wall();
        var line = New<RecordLineCreator>();
        var dots = line.dotParent = Off(New<Transform>(line));
        line.dotPrefab = New<Transform>();
        // Three dots, 2 apart, shown once the ninja comes within 2 of the record.
        line.dotCount = 3; line.anglePerDot = line.activationDistance = 2; line.infiniteScoreManager = score;
        Engine.Frame();
        Assert.Equal(3, dots.childCount);
        // Each dot lies 10 from the origin, which is the saved high score.
        foreach (Transform dot in dots) Assert.Equal(10, dot.position.magnitude, 3);

        Touch(scorer, body); Touch(wall, body); Engine.Seconds(2);
        // The wall gives +2 points, and its spirits add 2 money, taking 5 to 7.
        Assert.Equal("+2", GameObject.Find("AppearingText(Clone)").GetComponent<Text>().text);
        Assert.Equal("2", score.scoreText.scoreText.text);
        Assert.Equal(2, score.Score);
        Assert.Equal("7", score.collectedMoneyText.text);
        Assert.Equal(7, Data.GetMoneyAmount());

        Assert.False(dots.gameObject.activeSelf);
        // At y 8 the ninja is 2 below the record at 10, within activationDistance, so the dots
        // show.
        ninja.transform.position = Vector3.up * 8; Engine.Frame();
        Assert.True(dots.gameObject.activeSelf);
    }

    [Fact]
    public void SawChaser()
    {
        Run();
        var turn = New<SawDirectionTrigger>();
        turn.direction = SawDirectionTrigger.Direction.right; turn.roomSpeed = 2;
        Engine.Frame(5);
        // Before the first click the saw stays at -10 and no music plays.
        Assert.Equal(-10, SawY); Assert.Empty(Played());

        // The click starts the chase and the music; eleven frames move the saw from -10 to -9.
        Engine.Click(); Engine.Frame(11);
        Assert.Equal(-9, SawY, 3);
        Assert.Equal(new[] { "event:/Music/Forest/Play" }, Played());

        // Within slowDownDistance 9 the flat .5 curve halves the speed, so ten more frames add
        // only 0.5.
        saw.slowDownDistance = 9; saw.slowDownCurve = new AnimationCurve(new Keyframe(0, .5f));
        Engine.Frame(10);
        Assert.Equal(-8.5, SawY, 3);

        // The right-turn trigger sends the saw sideways: it moves .5 along x while y holds at
        // -8.5.
        Touch(turn, sawBody); Engine.Frame(5);
        Assert.Equal(new Vector3(.5f, -8.5f), saw.transform.position);

        ninja.transform.position = new Vector3(0, 200); Engine.Frame();
        // Past warpDistance 100 the saw jumps: with the ninja at 200, it closes a tenth of the
        // 208.5 gap, keeping 90% of it.
        Assert.Equal(200 - .9 * 208.5, SawY, 3);

        // The ninja's own body does not kill it; the saw's body does.
        Touch(ninja, body); Assert.False(ninja.Dead);
        Touch(ninja, sawBody); Assert.True(ninja.Dead);
    }

    void Die(int progress)
    {
        Run(); Engine.Frame();
        // Each Progress call scores; at world level 8, ten calls give 80.
        for (int i = 0; i < progress; i++) score.Progress();
        Touch(ninja, sawBody); Engine.Frame(3);
    }

    static int Ads(int starts)
    {
        // A new ad manager each frame, as on each return to a run; with an interval of 3, six
        // starts are expected to show 2 ads.
        for (int i = 0; i < starts; i++, Engine.Frame()) New<InterludeAdManager>().adInterval = 3;
        return Advertisement.shows;
    }

    [Fact]
    public void DeathAndScoreScreen()
    {
        New<InfiniteGooglePlayGateway>(); Data.SetWorldLevel("Forest", 8);
        Die(10);
        Assert.Equal(80, Data.GetHighScore());
        // The death is counted in PlayerPrefs.
        Assert.Equal(1, PlayerPrefs.GetInt("Death Count"));
        Assert.True(death.scoreCanvasObject.activeSelf && death.sideButtonsCanvas.activeSelf);
        // The Play Games gateway reports progress 100 for gp_score_50 after a score of 80.
        Assert.Equal(100.0, Social.reportedProgress["gp_score_50"]);
        Assert.Equal(2, Ads(6));
    }

    static PowerUpMeter Meter(InfinitePowerUp powerUp)
    {
        var meter = Add<PowerUpMeter>(New<RectTransform>());
        meter.powerUp = powerUp; meter.meterImage = Add<Image>(meter); meter.animator = Add<Animator>(meter);
        return meter;
    }

    [Fact]
    public void PowerUps()
    {
        Run();
        var wings = New<Levitation>(); var shoes = New<RunningShoes>(); var bullet = New<BulletTime>();
        wings.lifeTime = shoes.lifeTime = bullet.lifeTime = 1;
        New<InfinitePowerUpActivator>();
        var pickup = New<BulletTimeCollectable>(); var meters = New<PowerUpMeterManager>();
        meters.step = 100; meters.moveSpeed = meters.meterFillLerpSpeed = 50;
        var meter = (meters.meters = new List<PowerUpMeter> { Meter(bullet), Meter(wings) })[0];
        // One frame lets the power-ups start before the ninja touches the pickup.
        Engine.Frame(); Touch(pickup, body);
        Engine.Press(KeyCode.Alpha1); Engine.Press(KeyCode.Alpha2); Engine.Frame(10);
        Assert.Equal(1, PlayerPrefs.GetInt("Power Up CountBulletTime"));
        Assert.Equal(new[] { "event:/Fubu/Collect Spirit", "event:/Fubu/Gain Power Up", "event:/Fubu/Gain Power Up" }, Played());
        // Time runs at half speed, gravity is off, and the ninja runs 1.5 times as fast.
        Assert.Equal(new[] { .5f, 0, 1.5f }, new[] { Time.timeScale, rigid.gravityScale, ninja.speedMultiplier });
        Assert.Equal(.9f, meter.meterImage.fillAmount, 3);
        // With step 100, the two meters sit 100 apart at -50 and 50.
        Assert.Equal(-50, meter.transform.localPosition.x);
        Assert.Equal(50, meters.meters[1].transform.localPosition.x);

        Engine.Seconds(5);
        // Five seconds end each one-second power-up, restoring every default and hiding the meter.
        Assert.Equal(new[] { 1, 1, 1f }, new[] { Time.timeScale, rigid.gravityScale, ninja.speedMultiplier });
        Assert.False(meter.animator.GetBool("Visible"));
    }

    [Fact]
    public void PauseAndCountdown()
    {
        Run();
        var menu = New<InGameMenu>(); var countdown = New<PauseCountdownEvents>(menu);
        countdown.inGameMenu = Off(menu); countdown.text = Add<Text>(countdown);
        (New<PauseActivator>().pauseButton = New<PauseButton>()).inGameMenu = menu;
        // The first click starts the run.
        Engine.Click(); Engine.Frame(3);
        Engine.Press(KeyCode.Escape); Engine.Frame();
        float y = SawY; Engine.Frame(5);
        // Escape stops time at 0, opens the menu and holds the saw in place.
        Assert.Equal(0, Time.timeScale);
        Assert.True(menu.gameObject.activeSelf); Assert.Equal(y, SawY);
        rigid.velocity = Vector2.zero; int combo = score.CurrentCombo;
        Engine.Click(); Engine.Frame(2);
        // A click while paused neither moves the ninja nor changes the combo.
        Assert.Equal(Vector2.zero, rigid.velocity); Assert.Equal(combo, score.CurrentCombo);

        for (int i = 3; i > 0; i--) countdown.Countdown(i);
        Assert.Equal("1", countdown.text.text);
        countdown.ResumeGame();
        Assert.False(menu.gameObject.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // The frame right after resuming leaves the saw where it was.
        Engine.Frame(); Assert.Equal(y, SawY);

        // An app pause during a run opens the menu.
        Engine.Broadcast("OnApplicationPause", true);
        Assert.True(menu.gameObject.activeSelf);

        // After death, neither Escape nor an app pause opens the menu.
        countdown.ResumeGame(); Touch(ninja, sawBody);
        Engine.Press(KeyCode.Escape); Engine.Frame();
        Engine.Broadcast("OnApplicationPause", true);
        Assert.False(menu.gameObject.activeSelf);
    }

    [Fact]
    public void SceneHelpers()
    {
        Data.SetSelectedSkin("Red Bug");
        var skins = new[] { Off(Make<Transform>("Shadow Bug")).gameObject, Off(Make<Transform>("Red Bug")).gameObject };
        Engine.Build(() =>
        {
            // Run is built inside the same Build, so the spawner and the parallax master start
            // together with the run objects.
            Run();
            New<NinjaSpawner>().ninjaObjects = skins;
            New<ParallaxBackgroundGroupMaster>().maxYDistance = 5;
        });
        // The unselected skin is destroyed and the selected Red Bug is switched on.
        Assert.False(skins[0]); Assert.True(skins[1].activeSelf);

        var hill = New<SpriteRenderer>(New<ParallaxBackgroundGroup>());
        var hack = New<RenderTextureHack>(); Add<Camera>(hack);
        hack.pixelyCamera = New<Camera>(); hack.quadRenderer = New<MeshRenderer>();
        Make<Transform>("Remove Ads Anchor", death.sideButtonsCanvas);
        Make<Transform>("More Garriza Anchor", death.sideButtonsCanvas);
        var other = New<RenderTextureActivation>().hackCamera = New<Camera>();
        var walk = Add<RobotWalkSounds>(ninja);
        walk.walkStartEvent = "Start"; walk.walkLoopEvent = "Loop"; walk.walkStopEvent = "Stop";
        var tank = New<TankMover>(); var tracks = Add<Rigidbody2D>(tank);
        tank.acceleration = 100; tank.maxSpeed = 1; tank.breakingScale = .5f;
        var rune = New<RuneStoneRotationHack>(tank);
        var record = New<ReplayKitRecordButton>(); record.buttonImage = Add<Image>(record);
        record.buttonImage.sprite = record.recSprite = new Sprite();
        New<ScoreScreenRecordButton>().targetButton = record;
        var iosOnly = New<SelfDestructIfNotIOS>();

        score.transform.position = new Vector3(60, 6);
        ninja.SendMessage("OnCollisionEnter2D", new Collision2D());
        // Moving for a second and then stopping plays the walk start, loop and stop events in
        // order.
        rigid.velocity = Vector2.right; Engine.Seconds(1); rigid.velocity = Vector2.zero;
        tank.transform.Rotate(Vector3.forward * 90);
        // Turned 90°, a push toward the tank's own negative x points down; braking at .5 halves
        // maxSpeed 1, giving (0, -.5).
        tank.MoveHorizontally(-1); tank.ApplyBreaks();
        Engine.Frame();
        // The parallax group is expected at twice the camera's (60, 6).
        Assert.Equal(new Vector3(120, 12), hill.transform.parent.position);
        Assert.Equal(-75, hill.sortingOrder);
        // Both render-texture helpers end up under the main camera.
        Assert.Equal(score.transform, hack.transform.parent);
        Assert.Equal(score.transform, other.transform.parent);
        foreach (Transform anchor in death.sideButtonsCanvas.transform) Assert.False(anchor.gameObject.activeSelf);
        Assert.Equal(new[] { "event:/Start", "event:/Loop", "event:/Stop" }, Played());
        Assert.Equal(new Vector3(0, -.5f), (Vector3)tracks.velocity);
        // The rune stays upright although its tank is turned.
        Assert.Equal(Vector3.up, rune.transform.up);
        Assert.False(record.gameObject.activeSelf);
        Assert.False(iosOnly);
    }

    [Fact]
    public void SpiritCapAndComboReset()
    {
        Run();
        var wall = Wall(); Engine.Frame();
        for (int i = 0; i < 12; i++) Touch(wall, body);
        Engine.Seconds(2);
        // Each wall in a row gives one more spirit than the last, from 2 up to 12; the twelfth
        // gives 12 again.
        Assert.Equal(2 + 3 + 4 + 5 + 6 + 7 + 8 + 9 + 10 + 11 + 12 + 12, Data.GetMoneyAmount());

        Engine.Click(); Engine.Frame(2);
        Engine.Click(); Engine.Frame(2);
        // After two clicks the combo reads 3, and a collision below puts it back to 1.
        Assert.Equal(3, score.CurrentCombo);
        ninja.SendMessage("OnCollisionEnter2D", new Collision2D()); Engine.Frame();
        Assert.Equal(1, score.CurrentCombo);
    }

    [Fact]
    public void LowerScoreIsNoHighScoreAndNoAdsOnceRemoved()
    {
        Data.RegisterScore(100); Die(10);
        // A lower score leaves the saved 100 as the high score.
        Assert.Equal(100, Data.GetHighScore());

        Data.RemoveAdsBought();
        // Once ads are removed, six starts show none.
        Assert.Equal(0, Ads(6));
    }
}
