/*
 * Hides this object on Awake until the tutorial has been passed.
 */
using UnityEngine;

public class TutorialMenuButtonHack : MonoBehaviour {
    private void Awake()
    {
        if (!InfiniteDataManager.IsTutorialPassed())
        {
            gameObject.SetActive(false);
        }
    }
}
