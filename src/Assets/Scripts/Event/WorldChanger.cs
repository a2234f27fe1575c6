/*
 * Runs the world-selection menu: the active world is whichever world has an active background, and
 * its WorldLevel sets the level-up price, the button state and the score multiplier. LevelUpWorld
 * takes the money, turns off the Event System object and shows the level-up animation.
 * ContinueUpgradeProcess, marked as an animation event, then steps through the unlocked elements,
 * shows a score panel and finally hides the background. ChangeWorld cycles worlds with wraparound
 * and refreshes the translated labels through UpdateContent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WorldChanger : TranslatableElement {

    public float spiritCoinOffsetWidth;
    public List<MenuWorld> worlds;
    public List<GameObject> worldButtons;
    public Text worldNameText;
    public Text scoreBonusText;
    public Text levelUpWorldNameText;
    public Text levelUpScoreBonusText;
    public Text levelUpElementText;
    public Text priceText;
    public Transform levelUpElementParent;
    public Transform spiritCoin;
    Vector3 spiritCoinStartPosition;

    public GameObject levelUpScoreObject;
    public GameObject levelUpInfoObject;

    /// <summary>
    /// Position within the element group just bought; LevelUpWorld resets it to 0.
    /// </summary>
    int upgradeElementIndex;
    /// <summary>
    /// The one element currently parented under levelUpElementParent; it is hidden and detached
    /// when the next element is attached.
    /// </summary>
    GameObject previousElement;
    /// <summary>
    /// Only the literal "Score" makes UpdateContent append the level multiplier.
    /// </summary>
    string scoreString = "Score";

    GameObject eventSystem;

    public Animator levelUpBackgroundAnimator;
    public Animator levelUpAnimator;

    public MoneyText moneyText;
    public Button levelUpButton;
    public float levelUpButtonDisableTime = 1f;

    string stopMusicEvent = "Fubu/Stop Music";

    /// <summary>
    /// Returns null if no background is active, and callers use the result without checking.
    /// </summary>
    private MenuWorld ActiveWorld
    {
        get
        {
            for (int i = 0; i < worlds.Count; i++)
            {

                if (worlds[i].background.activeSelf)
                {
                    return worlds[i];
                }
            }

            return null;
        }
    }

    /// <summary>
    /// WorldLevel indexes levelUpElements from 1, so level 1 reads group 0. With 3 groups, level 3
    /// costs group 2's price and level 4 returns the -1 sentinel that means maxed.
    /// </summary>
    public int LevelUpCost
    {
        get
        {
            MenuWorld world = ActiveWorld;
            if (world.WorldLevel > world.levelUpElements.Count)
            {
                return -1;
            }

            return world.levelUpElements[world.WorldLevel - 1].cost;
        }
    }

    private bool LevelMaxed
    {
        get { return LevelUpCost < 0; }
    }

    /// <summary>
    /// Only valid while not maxed, because it indexes the list with no bounds check.
    /// </summary>
    private LevelUpElementGroup NextLevelUpGroup
    {
        get
        {
            return ActiveWorld.levelUpElements[ActiveWorld.WorldLevel - 1];
        }
    }

    void Start()
    {
        eventSystem = GameObject.FindGameObjectWithTag("Event System");

        spiritCoinStartPosition = spiritCoin.transform.position;

        UpdateLevelUpPrice();

        SoundManager.PlaySound(stopMusicEvent);
        SoundManager.PlaySound(worlds[0].ambienceEvent);
        if (LevelMaxed)
        {
            levelUpButton.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        HandleLevelUpButtonDisabling();
    }

    /// <summary>
    /// Once maxed, the button plays its Dead animation and is hidden after
    /// levelUpButtonDisableTime. Otherwise it is clickable only while the shown money covers the
    /// cost.
    /// </summary>
    void HandleLevelUpButtonDisabling()
    {
        if (LevelMaxed)
        {
            levelUpButton.GetComponent<Animator>().SetBool("Dead", true);
            Invoke("DisableLevelUpButton", levelUpButtonDisableTime);
        }
        else
        {
            levelUpButton.interactable = (moneyText.Money >= LevelUpCost);
        }
    }

    void DisableLevelUpButton()
    {
        levelUpButton.gameObject.SetActive(false);
    }

    void ToggleInput(bool value)
    {
        eventSystem.SetActive(value);
    }

    public void StartPlaying()
    {
        LoadingScreen.instance.Activate(ActiveWorld.sceneName);
    }

    public void LevelUpWorld()
    {
        int currentMoney = InfiniteDataManager.GetMoneyAmount();
        int levelUpCost = LevelUpCost;

        // The LevelMaxed test is needed because a cost of -1 would pass the money comparison.
        if (currentMoney < levelUpCost || LevelMaxed)
        {
            return;
        }

        // AddMoney takes a negative amount and returns the new balance.
        int newMoneyAmount = InfiniteDataManager.AddMoney(-levelUpCost);
        moneyText.UpdateText(newMoneyAmount);
        upgradeElementIndex = 0;
        // Turns off the whole Event System object so the menu ignores input during the animation.
        // Nothing here turns it back on except EnableInput.
        ToggleInput(false);
        ActiveWorld.LevelUp();

        // ANIMATION
        levelUpBackgroundAnimator.SetBool("Visible", true);
        levelUpInfoObject.SetActive(true);

        InfiniteDataManager.ReportWorldUpgrade();
    }

    public void AnimateUpgradeElement()
    {
        // LevelUp has already raised WorldLevel, so minus 2 points at the group just bought. At
        // new level 2 this reads group 0.
        GameObject nextElement = ActiveWorld.levelUpElements[ActiveWorld.WorldLevel - 2].elements[upgradeElementIndex];

        AttachLevelUpElementToAnimation(nextElement);

        levelUpAnimator.SetBool("Visible", true);
    }

    void AttachLevelUpElementToAnimation(GameObject nextElement)
    {
        TranslateUIText(levelUpElementText, nextElement.name);

        if (previousElement)
        {
            previousElement.gameObject.SetActive(false);
            previousElement.transform.parent = null;
        }

        previousElement = nextElement;

        previousElement.transform.parent = levelUpElementParent;

        // Resets scale and position so each element sits at the parent's origin, whatever
        // transform it had before.
        previousElement.transform.localScale = Vector3.one;
        previousElement.transform.localPosition = Vector3.zero;
        previousElement.gameObject.SetActive(true);
    }

    public void EnableInput()
    {
        ToggleInput(true);
    }

    /// <summary>
    /// Every background is turned off in the loop and only the target is turned on afterwards. With
    /// 3 worlds, index 2 with direction +1 wraps to 0, and index 0 with -1 wraps to 2. If no world
    /// was active, world 0 is chosen.
    /// </summary>
    public void ChangeWorld(int direction)
    {
        int targetWorldIndex = 0;

        for (int i = 0; i < worlds.Count; i++)
        {
            if (worlds[i].background.activeSelf)
            {
                targetWorldIndex = i + direction;

                if (targetWorldIndex >= worlds.Count)
                {
                    targetWorldIndex = 0;
                }
                if (targetWorldIndex < 0)
                {
                    targetWorldIndex = worlds.Count - 1;
                }
            }

            worlds[i].background.SetActive(false);
        }

        worlds[targetWorldIndex].background.SetActive(true);

        // Only world 0 gets world buttons and a score bonus. Every other world shows "Coming
        // soon".
        bool forestOn = (targetWorldIndex == 0);
        scoreString = forestOn ? "Score" : "Coming soon";

        ToggleWorldButtons(forestOn);
    }

    void ToggleWorldButtons(bool forestOn)
    {
        for (int i = 0; i < worldButtons.Count; i++)
        {
            worldButtons[i].SetActive(forestOn);
        }

        UpdateContent();
    }

    public override void UpdateContent()
    {
        TranslateUIText(worldNameText, ActiveWorld.worldName);
        TranslateUIText(scoreBonusText, scoreString);

        if (scoreString == "Score")
        {
            scoreBonusText.text += (" x" + ActiveWorld.WorldLevel);
        }
    }


    /* Animation Events */
    public void ContinueUpgradeProcess()
    {
        upgradeElementIndex++;

        // With 2 elements, indices 0 and 1 animate elements. Reaching 2, which equals the length,
        // shows the score panel. Reaching 3 refreshes the labels and price and hides the
        // background.
        if (upgradeElementIndex > ActiveWorld.levelUpElements[ActiveWorld.WorldLevel - 2].elements.Length)
        {
            UpdateContent();
            UpdateLevelUpPrice();
            levelUpBackgroundAnimator.SetBool("Visible", false);
        }
        else if (upgradeElementIndex >= ActiveWorld.levelUpElements[ActiveWorld.WorldLevel - 2].elements.Length )
        {
            TranslateUIText(levelUpWorldNameText, ActiveWorld.worldName);
            TranslateUIText(levelUpScoreBonusText, "Score");
            levelUpScoreBonusText.text += (" x" + ActiveWorld.WorldLevel);
            levelUpInfoObject.SetActive(false);
            levelUpScoreObject.SetActive(true);
            AttachLevelUpElementToAnimation(levelUpScoreObject);
            levelUpAnimator.SetBool("Visible", true);
        }
        else
        {
            AnimateUpgradeElement();
        }
    }

    void UpdateLevelUpPrice()
    {
        if (!LevelMaxed)
        {
            priceText.text = NextLevelUpGroup.cost.ToString();
        }
        else
        {
            priceText.text = "MAX";
        }

        // Moves the coin by the number of characters the price is short of four. "150" and "MAX"
        // give 1 offset step right, and a five-character price gives -1, which moves the coin
        // left.
        int zeroCount = (4 - priceText.text.Length);
        spiritCoin.position = spiritCoinStartPosition + Vector3.right * spiritCoinOffsetWidth * zeroCount;
    }
}
