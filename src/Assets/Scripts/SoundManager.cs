/*
 * Plays FMOD events by path under event:/, and toggles the mute of the music bus and the sounds
 * bus.
 */
using FMODUnity;
using UnityEngine;

public static class SoundManager
{
    static string musicBus = "bus:/Music";
    static string soundsBus = "bus:/Sounds";

    public static void PlaySound(string soundEvent)
    {
        // For example, "Fubu/Collect Spirit" plays event:/Fubu/Collect Spirit.
        RuntimeManager.PlayOneShot("event:/" + soundEvent);
    }

    public static void PlayParentedSound(string soundEvent, GameObject parent)
    {
        RuntimeManager.PlayOneShotAttached("event:/" + soundEvent, parent);
    }

    public static void ToggleMusic()
    {
        ToggleBus(musicBus);
    }

    public static void ToggleSounds()
    {
        ToggleBus(soundsBus);
    }

    static void ToggleBus(string path)
    {
        FMOD.Studio.Bus bus = RuntimeManager.GetBus(path);
        bool muted;
        // Reading the current mute first makes each call a toggle: muted becomes unmuted, and
        // back.
        bus.getMute(out muted);
        bus.setMute(!muted);
    }
}
