/*
 * Spawns one pooled wall on its first physics step, copying its own scale and rotation, then stays
 * disabled until a checkpoint reset re-enables it.
 */
using UnityEngine;

public class ScoreWallSpawner : Pooler, ResettableForCheckpoint
{
    void FixedUpdate()
    {
        SpawnFromPool();
    }

    public override Poolable SpawnFromPool()
    {
        Poolable p = base.SpawnFromPool();
        enabled = false;
        p.transform.localScale = transform.localScale;
        p.transform.rotation = transform.rotation;
        return p;
    }

    public void ResetForCheckpoint()
    {
        enabled = true;
    }
}
