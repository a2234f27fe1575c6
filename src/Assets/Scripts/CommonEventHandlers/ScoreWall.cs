/*
 * When entered, fades its light, spawns spirits and schedules its own ResetForPool after resetTime
 * seconds. The reset restores the split parts and both light colors captured at start, then runs
 * the base pool reset.
 */
using UnityEngine;

public class ScoreWall : Poolable
{
    public Animator lightAnimator;
    public Splitter splitter;
    private Color lightStartColor;
    private Color secondaryLightStartColor;
    public SpriteRenderer secondaryLightRenderer;
    public float resetTime = 10;

    void Start()
    {
        lightStartColor = lightAnimator.GetComponent<SpriteRenderer>().color;
        secondaryLightStartColor = secondaryLightRenderer.color;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        lightAnimator.SetTrigger("Fade");
        Invoke("ResetForPool", resetTime);
        ScoreWallSpiritSpawner.SpawnSpirits();
    }

    public override void ResetForPool()
    {
        splitter.ResetParts();
        lightAnimator.GetComponent<SpriteRenderer>().color = lightStartColor;
        secondaryLightRenderer.color = secondaryLightStartColor;
        base.ResetForPool();
    }
}
