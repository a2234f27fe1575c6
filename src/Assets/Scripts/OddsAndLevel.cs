/*
 * Pooled prefab data: the minimum world level and the spawn probability that OddsSpawner reads.
 */
using UnityEngine;

public class OddsAndLevel : Poolable
{
    public int requiredLevel;
    [Range(0f, 1f)]
    public float odds;
}
