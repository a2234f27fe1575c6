/*
 * Hides a menu character's lock once the saved skin level for its object name is above zero, and
 * returns that level to the caller.
 */
using UnityEngine;

public class MenuCharacter : MonoBehaviour {

    public GameObject lockObject;
    public RectTransform rectTransform;
    public Animator animator;

    // Returns the level of the character.
    public int HandleLocking()
    {
        int result = InfiniteDataManager.GetSkinLevel(gameObject.name);

        if (lockObject && result > 0)
        {
            lockObject.SetActive(false);
        }

        return result;
    }

    /// <summary>
    /// Needs lockObject to be assigned, unlike HandleLocking, which skips a missing lock.
    /// </summary>
    public bool IsLocked { get { return lockObject.activeSelf; } }
}
