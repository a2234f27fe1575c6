using UnityEngine;

public class RestorePurchasesOverlayActivator : MonoBehaviour {
    public GameObject overlay;
    public GameObject IAPShop;

    // Update is called once per frame
    void Update () {
        overlay.SetActive(Purchaser.PurchasingInputLockOn && !this.IAPShop.activeSelf);
	}
}
