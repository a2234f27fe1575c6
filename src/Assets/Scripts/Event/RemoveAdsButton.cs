using UnityEngine;

public class RemoveAdsButton : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        if (Purchaser.AdsRemoved)
        {
            gameObject.SetActive(false);
        }
    }
}
