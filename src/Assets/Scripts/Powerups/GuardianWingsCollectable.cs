/*
 * Assigns Levitation.Instance as the power-up, retrying each frame while it is null.
 */
using UnityEngine;

public class GuardianWingsCollectable : PowerUpCollectable
{
    void Update()
    {
        if (!powerUp)
        {
            powerUp = Levitation.Instance;
        }
    }
}
