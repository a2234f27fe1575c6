/*
 * Timed power-up base class. Activate fills a countdown, and Update drains it while on, switching
 * to disabling when it reaches zero. FixedUpdate sends each physics step to the subclass's active
 * handler or its disabling handler.
 */
using UnityEngine;

public abstract class InfinitePowerUp : MonoBehaviour
{
    public float lifeTime;
    float currentLifeTime;
    public enum Mode { on, off, disabling }
    protected Mode mode = Mode.off;

    void Awake()
    {
        transform.parent = null;
    }

    void Update()
    {	
        if (mode != Mode.on) return;
        currentLifeTime -= Time.deltaTime;
        if (currentLifeTime <= 0)
        {
            mode = Mode.disabling;
            StartDisabling();
        }
    }

    void FixedUpdate()
    {
        if (mode == Mode.off) return;
        if (mode == Mode.on) HandlePowerUp();
        else HandleDisabling();
    }

    abstract protected void HandleDisabling();
    abstract protected void HandlePowerUp();
    abstract protected void StartDisabling();
    abstract protected void StartActivation();

    /// <summary>
    /// Fraction of the lifetime left. For example, with lifeTime 10, after 4 seconds on this gives
    /// 0.6.
    /// </summary>
    public float Vitality { get { return currentLifeTime / lifeTime; } }

    public void Activate()
    {
        mode = Mode.on;
        // Restarting the full lifetime means a second Activate while on refills the timer instead
        // of adding to it.
        currentLifeTime = lifeTime;
        StartActivation();
    }
	
    public void ShutDown()
    {
        StartDisabling();
        currentLifeTime = 0;
    }
}
