/*
 * On activation, shows target only while the generated piece count lies in [minProgress,
 * maxProgress).
 */
using UnityEngine;

public class ProgressLevelElement : LevelElement
{
    public int minProgress;
    public int maxProgress = int.MaxValue;
    public GameObject target;

    LevelGenerator levelGenerator;

    void Awake()
    {
        levelGenerator = GameObject.FindGameObjectWithTag("Level Generator").GetComponent<LevelGenerator>();
    }

    public override void Activate()
    {
        bool greaterThanMin = levelGenerator.GeneratedPieceCount >= minProgress;
        // The upper bound is exclusive: with min 10 and max 30, counts 10 to 29 show target and 30
        // hides it.
        bool smallerThanMax = levelGenerator.GeneratedPieceCount < maxProgress;
        bool areConditionsFilled = greaterThanMin && smallerThanMax;

        target.SetActive(areConditionsFilled);
    }
}
