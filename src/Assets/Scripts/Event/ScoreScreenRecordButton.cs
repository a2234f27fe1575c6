using UnityEngine;
using UnityEngine.UI;

public class ScoreScreenRecordButton : MonoBehaviour {

    public ReplayKitRecordButton targetButton;

	// Use this for initialization
	void Start ()
    {
        HandleButtonDisabling();
	}
	
	void HandleButtonDisabling()
    {
        // If ReplayKit is available, but not yet in use.
		if (targetButton && targetButton.buttonImage.sprite == targetButton.recSprite)
        {
            targetButton.gameObject.SetActive(false);
        }
    }
}
