/*
 * Polls three configurable keys each frame. For each pressed key whose power-up singleton exists,
 * it plays the gain sound and activates that power-up; the checks are independent, so several can
 * fire in one frame.
 */
using UnityEngine;

public class InfinitePowerUpActivator : MonoBehaviour
{
    public KeyCode guardianWingsActivation = KeyCode.Alpha1;
    public KeyCode spiritShoesActivation = KeyCode.Alpha2;
    public KeyCode bulletTimeActivation = KeyCode.Alpha3;

    void Update()
    {
        if (Input.GetKeyDown(guardianWingsActivation) && Levitation.Instance)
        {
            SoundManager.PlaySound("Fubu/Gain Power Up");
            Levitation.Instance.Activate();
        }

        if (Input.GetKeyDown(spiritShoesActivation) && RunningShoes.Instance)
        {
            SoundManager.PlaySound("Fubu/Gain Power Up");
            RunningShoes.Instance.Activate();
        }
        
        if (Input.GetKeyDown(bulletTimeActivation) && BulletTime.Instance)
        {
            SoundManager.PlaySound("Fubu/Gain Power Up");
            BulletTime.Instance.Activate();
        }
    }
}
