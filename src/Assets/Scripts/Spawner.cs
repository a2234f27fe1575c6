/*
 * Tracks spawned poolables so that ClearSpawns can reset each one for its pool and forget it. A
 * static lock flag starts set until UnlockSpawning clears it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    static bool spawningLocked = true;

    protected List<Poolable> spawns = new List<Poolable>();

    public static void UnlockSpawning()
    {
        spawningLocked = false;
    }

    public void ClearSpawns()
    {
        for (int i = 0; i < spawns.Count; i++)
        {
            spawns[i].ResetForPool();
        }
        spawns.Clear();
    }
}
