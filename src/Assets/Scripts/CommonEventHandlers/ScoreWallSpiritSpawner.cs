/*
 * Bursts spirits outward from the player each time a score wall is passed. The static count grows
 * with every wall, and the instance that started last does the spawning, so SpawnSpirits needs one
 * to have started.
 */
using UnityEngine;

public class ScoreWallSpiritSpawner : MonoBehaviour
{
    public Pooler[] spiritPoolers;
    static int scoreWallCount = 0;
    Transform target;
    string spawnSound = "Fubu/IAP Spirits";

    static ScoreWallSpiritSpawner instance = null;

    void Start()
    {
        scoreWallCount = 0;
        instance = this;
        target = GameObject.FindGameObjectWithTag("Player").transform;
    }

    public void Spawn()
    {
        Vector3 dir = Vector3.up;
        float angle = Random.Range(0, 360f);
        dir = Quaternion.AngleAxis(angle, Vector3.forward) * dir;
        int count = scoreWallCount + 1;
        // One more spirit per wall, capped at 12. The first wall gives 2 spirits, 180° apart from
        // a random start angle.
        if (count > 12) count = 12;

        float angleBtwn = 360f / count;

        for (int i = 0; i < count; ++i)
        {
            // All spirits come from the first pooler.
            CreateSpirit(dir, spiritPoolers[0]);
            dir = Quaternion.AngleAxis(angleBtwn, Vector3.forward) * dir;
        }

        {
            SoundManager.PlaySound(spawnSound);
        }
    }

    void CreateSpirit(Vector3 direction, Pooler spiritPooler)
    {
        Spirit spirit = spiritPooler.SpawnFromPool().GetComponent<Spirit>();
        spirit.transform.position = target.position;
        spirit.GiveDirection(direction);
    }

    public static void SpawnSpirits()
    {
        scoreWallCount++;
        instance.Spawn();
    }
}
