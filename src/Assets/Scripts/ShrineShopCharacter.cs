/*
 * Holds a summonable character's particle systems and sound names. Stopping emission pauses each
 * particle system and enabling it plays them, so paused particles resume rather than restart.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShrineShopCharacter : MonoBehaviour
{
    public List<ParticleSystem> particleSystems;

    public string hitSound;
    public string swingSound;

    public void AddParticleSystem(ParticleSystem particleSystem)
    {
        particleSystems.Add(particleSystem);
    }

    public void StopEmission()
    {
        for (int i = 0; i < particleSystems.Count; i++)
        {
            particleSystems[i].Pause();
        }
    }

    public void EnableEmission()
    {
        for (int i = 0; i < particleSystems.Count; i++)
        {
            particleSystems[i].Play();
        }
    }
}
