/*
 * Opens the stored promotion url through the platform's URL handler.
 */
using UnityEngine;

public class PromoButton : MonoBehaviour
{
    public static string url = "https://itunes.apple.com/app/id1008719508";

    public void OpenPromotion()
    {
        Application.OpenURL(url);
    }
}
