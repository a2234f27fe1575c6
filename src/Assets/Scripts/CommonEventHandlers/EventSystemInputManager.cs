using UnityEngine;

public static class EventSystemInputManager
{
    static GameObject eventSystem;

    public static void ToggleInput(bool value)
    {
        // Kept, as a switched off event system is no longer found by its tag.
        if (!eventSystem)
        {
            eventSystem = GameObject.FindGameObjectWithTag("Event System");
        }
        eventSystem.SetActive(value);
    }
}
