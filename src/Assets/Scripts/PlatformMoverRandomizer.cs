/*
 * Level element that, instead of choosing an alternate, varies its PlatformMover's time and move
 * scales around values cached on the first activation.
 */
using UnityEngine;

public class PlatformMoverRandomizer : LevelElement
{
    private PlatformMover platformMover;
    public float timeScaleVariation;
    public float moveScaleVariation;

    private float baseTimeScale;
    private float baseMoveScale;

    public override void Activate()
    {
        if (!platformMover)
        {
            platformMover = GetComponent<PlatformMover>();
            baseTimeScale = platformMover.motion.timeScale;
            baseMoveScale = platformMover.motion.moveScale;
        }
        // Working from the cached base keeps the variation from piling up: a base of 1 with
        // variation 0.2 always lands between 0.8 and 1.2.
        platformMover.motion.timeScale = baseTimeScale + Random.Range(-timeScaleVariation, timeScaleVariation);
        platformMover.motion.moveScale = baseMoveScale + Random.Range(-moveScaleVariation, moveScaleVariation);
    }
}
