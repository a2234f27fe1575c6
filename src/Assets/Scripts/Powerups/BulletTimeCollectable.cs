/*
 * Assigns BulletTime.Instance as the power-up, retrying each frame while it is null.
 */
using UnityEngine;

public class BulletTimeCollectable : PowerUpCollectable
{
    void Update()
    {
        if (!powerUp)
        {
            powerUp = BulletTime.Instance;
        }
    }
}
