/*
 * Lets static code spawn spiritCount pooled spirits and play a sound through the creator enabled
 * most recently. It does nothing if that creator is gone or disabled.
 */
using UnityEngine;

public class IAPFeedbackSpiritCreator : MonoBehaviour
{
    public Pooler spiritPooler;
    public int spiritCount = 20;
    public string spawnSound = "Fubu/IAP Spirits";

    static IAPFeedbackSpiritCreator current;

    void OnEnable()
    {
        current = this;
    }

    public static void SpawnSpiritsFromCurrentCreator()
    {
        if (!current || !current.isActiveAndEnabled) return;

        for (int i = 0; i < current.spiritCount; i++)
        {
            current.spiritPooler.SpawnFromPool();
        }
        SoundManager.PlaySound(current.spawnSound);
    }
}
