/*
 * Forwards animation events from the prize animation to the assigned shrine shop, for hiding the
 * prize, starting its particles, waiting for input and playing sounds.
 */
using UnityEngine;

public class ShrineShopAnimationEvents : MonoBehaviour {

    public ShrineShop shrineShop;

	public void HidePrize()
    {
        shrineShop.HidePrize();
    }

    public void ShowPrizeParticles()
    {
        shrineShop.ShowPrizeParticles();
    }

    public void StartWaitingForInput()
    {
        shrineShop.StartWaitingForInput();
    }

    public void PlaySwingSound()
    {
        shrineShop.PlayCharacterSwingSound();
    }

    public void PlayHitSound()
    {
        shrineShop.PlayCharacterHitSound();
    }
}
