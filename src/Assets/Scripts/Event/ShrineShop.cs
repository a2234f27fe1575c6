/*
 * Runs the shrine summon. Buy checks and spends the price, picks a random prize character, records
 * its new skin level and blocks input, and after a delay the prize and its info are shown. An
 * animation event then calls StartWaitingForInput. After that, a click or Escape hides the info
 * and resets the animation, and after two more delays the back and donate buttons appear and input
 * is restored. previousPrize holds the last summoned character and is read by the prize, particle
 * and sound events.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShrineShop : MonoBehaviour {
    public float buyAnimationDelay;
    public float buttonAppearDelay;
    public ShrineBuyInfo buyInfo;
    public Animator buyAnimator;
    public Animator backAnimator;
    public Animator donateAnimator;
    public Animator vortexAnimator;

    public int price;

    ShrineShopCharacter previousPrize;

    public List<ShrineShopCharacter> prizes;

    bool waitingForInput;
    public GameObject eventSystem;
    public CharacterSelector characterSelector;
    public MoneyText moneyText;
    public CharacterDisplayer characterDisplayer;
    int previousLevel;
    public Button summonButton;

    void Update()
    {
        // This threshold is fixed at 1000 and read from the displayed money, separate from the
        // price field that Buy checks.
        summonButton.interactable = (moneyText.Money >= 1000);

        if (!waitingForInput) return;
        
        if (Input.GetMouseButton(0) || Input.GetKeyDown(KeyCode.Escape))
        {
            waitingForInput = false;
            buyInfo.Deactivate();
            buyAnimator.SetTrigger("Reset");

            Invoke("ShowButtons", buttonAppearDelay);
        }
    }

    public void Buy()
    {
        int currentMoney = InfiniteDataManager.GetMoneyAmount();
        if (currentMoney < price)
        {
            return;
        }

        // Random.Range with int arguments excludes the upper bound, so any index from 0 to
        // prizes.Count - 1 can come up.
        int prizeNumber = Random.Range(0, prizes.Count);

        ShrineShopCharacter shrineShopCharacter = prizes[prizeNumber];

        if (previousPrize)
        {
            // The previous prize is detached and hidden so that only the new one sits under the
            // buy animator.
            previousPrize.transform.parent = null;
            previousPrize.gameObject.SetActive(false);
        }

        shrineShopCharacter.transform.parent = buyAnimator.transform;
        shrineShopCharacter.transform.localPosition = Vector3.zero;
        shrineShopCharacter.transform.rotation = Quaternion.identity;
        shrineShopCharacter.gameObject.SetActive(true);
        shrineShopCharacter.transform.localScale = Vector3.one;
        // Particles stay paused until the ShowPrizeParticles animation event.
        shrineShopCharacter.StopEmission();
        backAnimator.SetBool("Visible", false);
        donateAnimator.SetBool("Visible", false);

        Invoke("ShowPrizeObjects", buyAnimationDelay);
        previousPrize = shrineShopCharacter;

        eventSystem.SetActive(false);
        // The returned level is kept for ShowPrizeObjects, which passes it to the info panel after
        // the delay.
        previousLevel = InfiniteDataManager.SkinReceived(shrineShopCharacter.name);
        characterSelector.Initialize();

        characterDisplayer.SelectCharacter(shrineShopCharacter.name);

        // The return value of AddMoney becomes the money counter's new target.
        moneyText.UpdateText(InfiniteDataManager.AddMoney(-price));
    }

    void ShowPrizeObjects()
    {
        vortexAnimator.SetTrigger("Buy");
        buyAnimator.SetTrigger("Buy");
        buyInfo.Activate(previousPrize.name, previousLevel);
    }

    void ShowButtons()
    {
        backAnimator.SetBool("Visible", true);
        donateAnimator.SetBool("Visible", true);

        // Input comes back only after the buttons have had buyAnimationDelay to appear.
        Invoke("DisableRaycastBlocker", buyAnimationDelay);
    }

    void DisableRaycastBlocker()
    {
        eventSystem.SetActive(true);
    }

    /* Animator events */
    public void StartWaitingForInput()
    {
        waitingForInput = true;
    }

    public void HidePrize()
    {
        previousPrize.gameObject.SetActive(false);
    }

    public void ShowPrizeParticles()
    {
        previousPrize.EnableEmission();
    }

    public void HidePrizeParticles()
    {
        previousPrize.StopEmission();
    }

    public void PlayCharacterHitSound()
    {
        if (previousPrize)
        {
            SoundManager.PlaySound(previousPrize.hitSound);
        }
    }

    public void PlayCharacterSwingSound()
    {
        if (previousPrize)
        {
            SoundManager.PlaySound(previousPrize.swingSound);
        }
    }
}
