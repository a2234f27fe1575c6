/*
 * Spawns one pooled object once the player comes within distanceForSpawn, then disables itself. A
 * checkpoint reset returns that object to its pool and re-enables the distance check.
 */
using UnityEngine;

public class PowerUpSpawner : Pooler, ResettableForCheckpoint
{
    public float distanceForSpawn;
    Ninja ninja;
    Poolable poolable;

    void Start()
    {
        ninja = GameObject.FindGameObjectWithTag("Player").GetComponent<Ninja>();
    }

    void FixedUpdate()
    {
        if (Vector3.Distance(transform.position, ninja.transform.position) > distanceForSpawn) return;

        poolable = SpawnFromPool();
        enabled = false;
    }

    public void ResetForCheckpoint()
    {
        if (poolable) poolable.ResetForPool();
        enabled = true;
    }
}
