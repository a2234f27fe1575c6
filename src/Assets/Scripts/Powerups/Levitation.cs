/*
 * Power-up that zeroes the Player rigidbody's gravity scale. HandleDisabling eases it back by
 * easeOutSpeed times the fixed step per call and sets mode off once it is restored; Instance is
 * the last enabled one.
 */
using UnityEngine;

public class Levitation : InfinitePowerUp
{
    public static Levitation Instance;

    public float easeOutSpeed = 1;

    Rigidbody2D ninjaBody;
    float ninjaGravityScale;

    void OnEnable()
    {
        Instance = this;
    }

    protected override void StartActivation()
    {
        if (!ninjaBody)
        {
            ninjaBody = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();
            // The original scale is saved only on the first activation, so a later activation
            // can't save the zero or eased value left behind.
            ninjaGravityScale = ninjaBody.gravityScale;
        }
        ninjaBody.gravityScale = 0;
    }

    protected override void HandlePowerUp()
    {
    }

    protected override void StartDisabling()
    {
    }

    protected override void HandleDisabling()
    {
        ninjaBody.gravityScale = Mathf.MoveTowards(ninjaBody.gravityScale, ninjaGravityScale, easeOutSpeed * Time.fixedDeltaTime);
        if (ninjaBody.gravityScale >= ninjaGravityScale)
        {
            mode = Mode.off;
        }
    }
}
