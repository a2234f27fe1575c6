/*
 * Plays the forest ambience event on start, but only while the tutorial is unpassed.
 */
using UnityEngine;

public class InfiniteTutorialAmbience : MonoBehaviour
{
    public string ambienceEvent = "Music/Forest/Amb Play";

    void Start()
    {
        if (!InfiniteDataManager.IsTutorialPassed())
        {
            SoundManager.PlaySound(ambienceEvent);
        }
    }
}
