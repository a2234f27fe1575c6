/*
 * Plays the music event on request, or once at Start after ActivatePlayMusicOnStart has set a
 * static flag beforehand.
 */
using UnityEngine;

public class BackgroundRandomizer : MonoBehaviour
{
    public string musicEvent = "Music/Forest/Play";

    static bool playMusicOnStart;

    public static void ActivatePlayMusicOnStart()
    {
        playMusicOnStart = true;
    }

    void Start()
    {
        if (playMusicOnStart)
        {
            // Cleared before playing, so only the first instance to start after the request plays
            // the music.
            playMusicOnStart = false;
            PlayMusic();
        }
    }

    public void PlayMusic()
    {
        SoundManager.PlaySound(musicEvent);
    }
}
