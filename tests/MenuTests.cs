/*
 * Tests the main menu: leveling a world up and starting a run, summoning from the shrine and its
 * animation events, unlocking and selecting characters, the development menu, leaf transitions
 * with the tutorial, and the money and level caps. Load saves the money and the Forest level, then
 * loads Menu. The sceneLoaded handler it adds builds the menu through Menu on each Menu load, and
 * adds the Tutorial and Forest objects when those scenes load. Wire fills each unset field the
 * menu classes reference, so only the fields a test checks need setting by hand.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static InfiniteDataManager;
using static UnityEngine.SceneManagement.SceneManager;

public class MenuTests : EngineTest
{
    GameObject es, tutorial;
    Text moneyText;
    MoneyText money;
    WorldChanger w;
    ShrineShop shop;
    ShrineActivator shrine;
    InfiniteDevelopmentMenu dev;
    LeafTransition leaf;
    MainMenuSettings settings;
    TutorialReplayHack hack;
    NinjaSpawner ninja;
    /// <summary>
    /// Index 1 of every character list built from these names is Red Bug.
    /// </summary>
    string[] bugs = { "Shadow Bug", "Red Bug" };

    /// <summary>
    /// Joins values with spaces, so one assert can check many values at once.
    /// </summary>
    static string S(params object[] o) => string.Join(" ", o);
    static GameObject Go(string n, bool on = true) { var g = new GameObject(n); g.SetActive(on); return g; }
    /// <summary>
    /// World name, score bonus, price, saved Forest level and money, in that order.
    /// </summary>
    string Shown() => S(w.worldNameText.text, w.scoreBonusText.text, w.priceText.text, GetWorldLevel("Forest"), GetMoneyAmount());
    /// <summary>
    /// Whether Red Bug, the second character, is still locked.
    /// </summary>
    bool Locked() => shop.characterSelector.characters[1].IsLocked;

    // Fills unset engine fields as a scene does.
    T Wire<T>(T c) where T : Component
    {
        // Only null fields whose type has a namespace are filled, so fields typed with the game's
        // own global-namespace classes are left for the test.
        foreach (var f in typeof(T).GetFields().Where(f => f.GetValue(c) == null && f.FieldType.Namespace != null))
        {
            // A field named eventSystem gets the shared tagged event system; any other field gets
            // a new object named after itself.
            var g = f.Name == "eventSystem" ? es : Go(f.Name);
            // GameObject fields take the object itself; component fields take an existing
            // component of that type, or a new one.
            f.SetValue(c, f.FieldType == typeof(GameObject) ? g : g.GetComponent(f.FieldType) ?? g.AddComponent(f.FieldType));
        }
        return c;
    }

    void Load(int spirits, int level = 1)
    {
        SetMoneyAmount(spirits); SetWorldLevel("Forest", level);
        Make<LoadingScreen>("Loading");
        // The handler runs on every scene load, so each load makes a new tagged event system plus
        // only that scene's own objects.
        sceneLoaded += (s, m) =>
        {
            (es = Go("Event System")).tag = "Event System";
            if (s.name == "Menu") Menu();
            if (s.name == "Tutorial") hack = Make<InfiniteTutorialAmbience>("Ambience").gameObject.AddComponent<TutorialReplayHack>();
            if (s.name != "Forest") return;
            Make<BackgroundRandomizer>("Background");
            (ninja = Make<NinjaSpawner>("Spawner")).ninjaObjects = bugs.Select(n => Go(n, false)).ToArray();
        };
        // One frame after the load lets the menu components start.
        LoadScene("Menu"); Engine.Frame();
    }

    void Menu()
    {
        money = Wire((moneyText = Make<Text>("Money")).gameObject.AddComponent<MoneyText>());
        // A flat curve at 1, so the money counter shows its target after a single frame.
        money.animationMotion = new CurveTicker { curve = new AnimationCurve(new Keyframe(0, 1)) };
        // Four level-up groups costing 100 to 400, each with two switched-off elements, shared by
        // both worlds.
        var groups = new[] { 100, 200, 300, 400 }.Select(cost => { var g = Make<LevelUpElementGroup>("Level"); (g.cost, g.elements) = (cost, new[] { Go("Saw", false), Go("Bat", false) }); return g; }).ToList();
        (w = Make<WorldChanger>("Worlds")).moneyText = money;
        w.worldButtons = new[] { Go("Play") }.ToList();
        // Each world's scene is named after the world, and only the Forest background starts on.
        w.worlds = new[] { "Forest", "Mountain" }.Select(n => { var m = Make<MenuWorld>(n); (m.worldName, m.sceneName, m.ambienceEvent, m.background, m.levelUpElements) = (n, n, n + " Ambience", Go(n, n == "Forest"), groups); return m; }).ToList();
        // The level-up button is given an Animator by hand.
        Wire(w).levelUpButton.gameObject.AddComponent<Animator>();
        (shop = Make<ShrineShop>("Shrine")).moneyText = money;
        (shop.price, shop.buyInfo) = (1000, Wire(Make<ShrineBuyInfo>("Info")));
        var prize = Make<ShrineShopCharacter>("Red Bug");
        (prize.particleSystems, prize.swingSound, prize.hitSound, shop.prizes) = (new[] { Make<ParticleSystem>("Sparks") }.ToList(), "Swing", "Hit", new[] { prize }.ToList());
        (shop.characterSelector = Make<CharacterSelector>("Selector")).characters = bugs.Select(n => Wire(Make<MenuCharacter>(n))).ToList();
        (shop.characterDisplayer = Make<CharacterDisplayer>("Displayer")).characters = bugs.Select(n => Go(n)).ToList();
        Wire(shop);
        // The shrine starts hidden until the activator opens it.
        Wire(shrine = Make<ShrineActivator>("Activator")).shrineShop.SetActive(false);
        Wire(dev = Make<InfiniteDevelopmentMenu>("Dev Menu")).characterSelector = shop.characterSelector;
        (leaf = Make<Animator>("Leaves").gameObject.AddComponent<LeafTransition>()).iapButtonImage = Make<Image>("Icon", Go("Store Button"));
        Wire(leaf);
        settings = Wire(Make<MainMenuSettings>("Settings"));
        tutorial = Make<TutorialMenuButtonHack>("Tutorial").gameObject;
    }

    [Fact]
    public void WorldLevelsUpThenPlays()
    {
        Load(250);
        // Loading the menu stops the music and starts the Forest ambience.
        Assert.Equal("event:/Fubu/Stop Music event:/Forest Ambience", S(Played()));
        // At level 1 with 250 money: score x1, a price of 100, and the button can be pressed.
        Assert.Equal("Forest Score x1 100 1 250 True", S(Shown(), w.levelUpButton.interactable));
        w.LevelUpWorld();
        // The upgrade animation steps are walked through by hand; during them input is off and the
        // Bat element is shown.
        w.AnimateUpgradeElement(); w.ContinueUpgradeProcess();
        Assert.Equal("Bat False", S(w.levelUpElementText.text, es.activeSelf));
        w.ContinueUpgradeProcess(); w.ContinueUpgradeProcess(); w.EnableInput(); Engine.Frame();
        // Level 2 costs 100, leaving 150, and the next price is 200, so the button is off.
        Assert.Equal("Forest Score x2 200 2 150 Score x2 150 True False", S(Shown(), w.levelUpScoreBonusText.text, moneyText.text, es.activeSelf, w.levelUpButton.interactable));
        w.ChangeWorld(1);
        // Mountain shows Coming soon and hides the play button, while the saved Forest level and
        // the money stay unchanged.
        Assert.Equal("Mountain Coming soon 200 2 150 False", S(Shown(), w.worldButtons[0].activeSelf));
        w.ChangeWorld(-1); w.StartPlaying();
        // Starting play loads Forest, whose handler creates the spawner.
        Assert.True(ninja);
    }

    [Fact]
    public void ShrineSummonsACharacter()
    {
        Load(1500);
        Assert.True(shop.summonButton.interactable);
        shop.Buy(); Engine.Frame();
        // The summon takes the 1000 price from 1500 and unlocks Red Bug; with 500 left, the button
        // and input stay off while the prize shows.
        Assert.Equal("Red Bug Summoned 500 500 False False False", S(shop.buyInfo.prizeNameText.text, shop.buyInfo.infoText.text, GetMoneyAmount(), moneyText.text, Locked(), shop.summonButton.interactable, es.activeSelf));
        Assert.Equal(new[] { false, true }, shop.characterDisplayer.characters.Select(c => c.activeSelf));
        var events = Make<ShrineShopAnimationEvents>("Prize"); events.shrineShop = shop;
        events.PlaySwingSound(); events.PlayHitSound(); events.ShowPrizeParticles(); events.HidePrize();
        Assert.True(shop.prizes[0].particleSystems[0].isPlaying && !shop.prizes[0].gameObject.activeSelf);
        // The first two events are the menu's music stop and ambience.
        Assert.Equal(new[] { "event:/Swing", "event:/Hit" }, Played().Skip(2));
        // A click after the wait is expected to close the info and bring back the shop's back
        // button and input.
        events.StartWaitingForInput(); Engine.Click(); Engine.Frame();
        Assert.True(!shop.buyInfo.animator.GetBool("Visible") && shop.backAnimator.GetBool("Visible") && es.activeSelf);
        // After a run starts, the floating shrine button is expected to open the shrine and hide
        // the main menu.
        w.StartPlaying(); Make<FloatingShrineButton>("Floating").OpenShrine(); Engine.Frame();
        Assert.True(shrine.shrineShop.activeSelf && !shrine.mainMenu.activeSelf);
    }

    [Fact]
    public void CharactersUnlockAndTheSelectedIsTheNinja()
    {
        Load(0);
        var s = shop.characterSelector;
        Assert.True(Locked() && shop.characterDisplayer.characters[0].activeSelf);
        // Red Bug is granted twice, and the check below expects its animator Level at 2 against
        // Shadow Bug's 1.
        SkinReceived("Red Bug"); SkinReceived("Red Bug");
        s.Initialize(); s.InitializeCharacterAnimators();
        Assert.False(Locked());
        Assert.Equal(new[] { 1, 2 }, s.characters.Select(c => c.animator.GetInteger("Level")));
        LoadScene("Forest");
        // Only the selected skin is switched on; the && keeps a destroyed object from being read.
        Assert.Equal(new[] { false, true }, ninja.ninjaObjects.Select(n => n && n.activeInHierarchy));
    }

    [Fact]
    public void DevelopmentMenuEditsDataAndReloads()
    {
        Load(0);
        dev.UnlockAllCharacters(); Engine.Frame();
        Assert.False(Locked());
        dev.slider.value = 777; dev.RefreshTextValue();
        Assert.Equal("777", dev.moneyText.text);
        dev.SetMoney();
        Assert.Equal("777", moneyText.text);
        // Clearing the data locks Red Bug again and brings money to 0.
        dev.ClearData();
        Assert.True(Locked() && moneyText.text == "0");
    }

    [Fact]
    public void TransitionsAndTutorial()
    {
        Load(0);
        GameObject main = Go("Main Menu"), store = leaf.iapStore, storeButton = GameObject.Find("Store Button");
        // Showing the store hides the main menu, the store button and the tutorial button, and
        // keeps input off until EnableEventSystem.
        leaf.Activate(store); leaf.SetHideObject(main); leaf.HideAndShow();
        Assert.True(!es.activeSelf && store.activeSelf && !main.activeSelf && !storeButton.activeSelf && !tutorial.activeSelf);
        leaf.Activate(main); leaf.SetHideObject(store); leaf.HideAndShow(); leaf.EnableEventSystem();
        Assert.True(es.activeSelf && main.activeSelf && storeButton.activeSelf && !store.activeSelf);
        settings.StartTutorial(); Engine.Frame();
        hack.EnterForest(); Engine.Frame();
        LoadScene("Menu");
        // Once the tutorial has been played, the next menu shows its tutorial button.
        Assert.True(tutorial.activeSelf);
        LoadScene("Tutorial"); Engine.Frame();
        // Loading the tutorial plays the Forest ambience, then the Forest music.
        Assert.Equal("event:/Music/Forest/Amb Play event:/Music/Forest/Play", S(Played("event:/Music/")));
    }

    [Fact]
    public void MoneyMaxLevelCapAndWrap()
    {
        Load(399, 4);
        w.LevelUpWorld(); shop.Buy(); Engine.Frame();
        // At level 4, 399 is short of both the 400 level-up and the 1000 summon, so nothing
        // changes and both buttons are off.
        Assert.Equal("Forest Score x4 400 4 399 True True False False", S(Shown(), es.activeSelf, Locked(), w.levelUpButton.interactable, shop.summonButton.interactable));
        AddMoney(6001);
        // 6400 pays 400 for level 5 and then 1000 for each of six summons, leaving 0; at level 5
        // the second level-up changes nothing, and the button hides.
        w.LevelUpWorld(); Engine.Seconds(1.1f); w.LevelUpWorld();
        for (int i = 0; i < 6; i++) shop.Buy();
        Engine.Frame();
        Assert.Equal("Forest Score x4 400 5 0 Level 5 False", S(Shown(), shop.buyInfo.infoText.text, w.levelUpButton.gameObject.activeSelf));
        w.ChangeWorld(-1);
        var last = w.worldNameText.text;
        w.ChangeWorld(1);
        // From Forest, stepping back wraps around to Mountain, and stepping forward wraps back to
        // Forest.
        Assert.Equal("Mountain Forest", S(last, w.worldNameText.text));
    }
}
