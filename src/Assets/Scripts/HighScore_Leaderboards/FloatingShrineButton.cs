/*
 * Sets a static flag, which stays set across the scene load, then loads the menu scene through the
 * loading screen.
 */
using UnityEngine;

public class FloatingShrineButton : MonoBehaviour
{
    public static bool openShrineWhenEnteringShop;

    public string menuSceneName = "Menu";

    public void OpenShrine()
    {
        openShrineWhenEnteringShop = true;
        LoadingScreen.instance.Activate(menuSceneName);
    }
}
