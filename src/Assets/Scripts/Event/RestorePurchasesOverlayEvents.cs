/*
 * Provides an event method that re-enables purchasing input through Purchaser.ToggleInput(true).
 */
using UnityEngine;

public class RestorePurchasesOverlayEvents : MonoBehaviour {

	public void TimeOutRestorePurchases()
    {
        Purchaser.ToggleInput(true);
    }
}
