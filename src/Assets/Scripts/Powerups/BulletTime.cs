/*
 * Power-up that slows time to slowTimeScale. HandleDisabling then eases the scale back to 1 and
 * sets mode off; Instance is the last enabled one.
 */
using UnityEngine;

public class BulletTime : InfinitePowerUp
{
    public static BulletTime Instance;

    public float slowTimeScale = .5f;
    public float easeOutSpeed = 1;

    void OnEnable()
    {
        Instance = this;
    }

    protected override void StartActivation()
    {
        Time.timeScale = slowTimeScale;
    }

    protected override void HandlePowerUp()
    {
    }

    protected override void StartDisabling()
    {
    }

    protected override void HandleDisabling()
    {
        // With easeOutSpeed 1 and a .02 s step, a .5 scale climbs .02 per call and reaches 1 in
        // about 25 calls.
        Time.timeScale = Mathf.MoveTowards(Time.timeScale, 1, easeOutSpeed * Time.fixedDeltaTime);
        if (Time.timeScale >= 1)
        {
            mode = Mode.off;
        }
    }
}
