/*
 * Any 2D trigger entry activates the power-up a subclass assigns.
 */
using UnityEngine;

public abstract class PowerUpTrigger : MonoBehaviour
{
    protected InfinitePowerUp powerUp;

    void OnTriggerEnter2D(Collider2D other)
    {
        powerUp.Activate();
    }
}
