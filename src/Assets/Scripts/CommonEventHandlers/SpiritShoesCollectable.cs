/*
 * Looks up the RunningShoes singleton each frame until it is found.
 */
using UnityEngine;

public class SpiritShoesCollectable : PowerUpCollectable
{
    void Update()
    {
        if (!powerUp)
        {
            powerUp = RunningShoes.Instance;
        }
    }
}
