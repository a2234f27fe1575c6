/*
 * Runs once, on the first frame. If the shop-entry flag is set, it swaps the main menu for the
 * shrine shop and clears the flag.
 */
using UnityEngine;

public class ShrineActivator : MonoBehaviour
{
    public GameObject mainMenu;
    public GameObject shrineShop;

    void Update()
    {
        if (FloatingShrineButton.openShrineWhenEnteringShop)
        {
            mainMenu.SetActive(false);
            shrineShop.SetActive(true);
            FloatingShrineButton.openShrineWhenEnteringShop = false;
        }

        enabled = false;
    }
}
