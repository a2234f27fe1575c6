/*
 * Power-up that sets the Player's Ninja speedMultiplier. HandleDisabling eases it back to 1 by
 * easeOutSpeed times the fixed step per call, then sets mode off; Instance is the last enabled
 * one.
 */
using UnityEngine;

public class RunningShoes : InfinitePowerUp
{
    public static RunningShoes Instance;

    public float speedMultiplier = 1.5f;
    public float easeOutSpeed = 1;

    Ninja ninja;

    void OnEnable()
    {
        Instance = this;
    }

    protected override void StartActivation()
    {
        // Looked up on every activation, unlike the body that Levitation caches.
        ninja = GameObject.FindGameObjectWithTag("Player").GetComponent<Ninja>();
        ninja.speedMultiplier = speedMultiplier;
    }

    protected override void HandlePowerUp()
    {
    }

    protected override void StartDisabling()
    {
    }

    protected override void HandleDisabling()
    {
        ninja.speedMultiplier = Mathf.MoveTowards(ninja.speedMultiplier, 1, easeOutSpeed * Time.fixedDeltaTime);
        if (ninja.speedMultiplier <= 1)
        {
            mode = Mode.off;
        }
    }
}
