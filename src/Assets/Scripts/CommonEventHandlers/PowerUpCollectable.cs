/*
 * On collection, plays the sound, hides itself, activates the power-up a subclass assigned and
 * reports that power-up's name.
 */
using UnityEngine;

public abstract class PowerUpCollectable : CollectableSpirit
{
    protected InfinitePowerUp powerUp;

    protected override void EnterNinja()
    {
        SoundManager.PlaySound(collectSound);
        gameObject.SetActive(false);
        powerUp.Activate();

        InfiniteDataManager.ReportPowerUpCollect(powerUp.name);
    }
}
