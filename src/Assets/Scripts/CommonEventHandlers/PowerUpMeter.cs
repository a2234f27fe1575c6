/*
 * Each frame eases a fill image toward the power-up's vitality and drives the animator. It fires
 * Refill when vitality rises from a nonzero value and otherwise sets the Visible flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerUpMeter : MonoBehaviour
{
    static public float fillLerpSpeed = 10;
    public Image meterImage;
    public InfinitePowerUp powerUp;
    float previousVitality;
    public Animator animator;

    public bool PowerUpActive
    {
        get { return powerUp.Vitality > 0; }
    }

    void Start()
    {
        meterImage.fillAmount = 0;
    }

    void Update()
    {
        meterImage.fillAmount = Mathf.Lerp(
            meterImage.fillAmount,
            powerUp.Vitality,
            TimeManager.RealDeltaTime * fillLerpSpeed);

        // For example, going from 0.3 to 1.0 after a second Activate fires Refill, while going
        // from 0 to 1.0 on a fresh activation takes the else branch and just shows the meter.
        if (powerUp.Vitality > previousVitality && previousVitality > 0)
        {
            //if current is greater than previous & previous was greater than 0 from last update
            animator.SetTrigger("Refill");
        }
        else
        {
            animator.SetBool("Visible", PowerUpActive);
        }

        previousVitality = powerUp.Vitality;
    }
}
