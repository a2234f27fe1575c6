/*
 * Drives a leaf transition between two menu screens. Activate blocks input, stores the screen to
 * reveal and starts the animation, HideAndShow swaps the hidden and revealed objects, and
 * EnableEventSystem restores input. SetHideObject must be called before HideAndShow. The in-app
 * store button is hidden when the store is revealed and shown again when the store is left.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeafTransition : MonoBehaviour {

    Animator animator;
    GameObject hideObject;
    GameObject revealObject;

    public CharacterSelector characterSelector;
    public GameObject eventSystem;

    public GameObject iapStore;
    public Image iapButtonImage;

    // Use this for initialization
    void Start ()
    {
        animator = GetComponent<Animator>();
    }

    public void Activate(GameObject objectToReveal)
    {
        eventSystem.SetActive(false);

        revealObject = objectToReveal;
        animator.SetTrigger("Activate");
    }

    public void SetHideObject(GameObject objectToHide)
    {
        hideObject = objectToHide;
    }

    public void HideAndShow()
    {
        hideObject.SetActive(false);
        revealObject.SetActive(true);

        if (hideObject == iapStore)
        {
            iapButtonImage.transform.parent.gameObject.SetActive(true);
        }
        else if (revealObject == iapStore)
        {
            iapButtonImage.transform.parent.gameObject.SetActive(false);
        }
    }

    public void InitializeCharacterSelectionCharacters()
    {
        characterSelector.InitializeCharacterAnimators();
    }

    public void EnableEventSystem()
    {
        eventSystem.SetActive(true);
    }
}
