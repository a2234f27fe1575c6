/*
 * Destroys its object as soon as it wakes. Promote flags dieOnAwake, opens the promo url and hides
 * the object, while CloseWithButton only fires the Close animator trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class PromoPopup : MonoBehaviour
{
	public static int iterations;

    public static bool dieOnAwake = false;

    public Animator animator;
    public Image appstoreImage;
    public LanguageAndSprite[] appstoreImages;
    
    void Awake()
    {
        Destroy(gameObject);
    }

    public void Promote()
    {
        dieOnAwake = true;
        Application.OpenURL(PromoButton.url);
        Close();
    }

    public void CloseWithButton()
    {
        animator.SetTrigger("Close");
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
