/*
 * Gives out objects made from poolPrefab, reusing the first inactive one before making a new one.
 * Each is placed at the pooler with the prefab's rotation, woken, and listed in spawns.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pooler : Spawner
{
    public GameObject poolPrefab;

    List<Poolable> pool = new List<Poolable>();

    public virtual Poolable SpawnFromPool()
    {
        Poolable poolable = pool.Find(p => !p.gameObject.activeSelf);
        if (!poolable)
        {
            poolable = Instantiate(poolPrefab).GetComponent<Poolable>();
            poolable.gameObject.SetActive(false);
            pool.Add(poolable);
        }

        poolable.transform.position = transform.position;
        poolable.transform.rotation = poolPrefab.transform.rotation;
        poolable.WakeUp();
        // Skips objects still listed from an earlier spawn, so none is listed twice.
        if (!spawns.Contains(poolable))
        {
            spawns.Add(poolable);
        }
        return poolable;
    }
}
