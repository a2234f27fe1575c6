/*
 * Rolls once to spawn its pooled prefab, then disables itself until a checkpoint reset turns it
 * back on for another roll. It is switched off at Start if the prefab needs a higher world level.
 */
using UnityEngine;

public class OddsSpawner : Pooler, ResettableForCheckpoint
{
    public bool overrideOdds;
    [Range(0f, 1f)]
    public float odds;

    private OddsAndLevel oddsAndLevel;

    void Start()
    {
        oddsAndLevel = poolPrefab.GetComponent<OddsAndLevel>();
        if (oddsAndLevel.requiredLevel > GameObject.FindGameObjectWithTag("Level Generator").GetComponent<LevelGenerator>().WorldLevel)
        {
            gameObject.SetActive(false);
        }
    }

    public void ResetForCheckpoint()
    {
        enabled = true;
    }

	void Update ()
    {
        float value = Random.Range(0f, 1f);
        float theOdds = (overrideOdds || !oddsAndLevel) ? odds : oddsAndLevel.odds;
        // The roll includes both ends of the range, so odds of 1 always spawn, while odds of 0
        // spawn only on an exact 0 roll.
        if (value <= theOdds)
        {
            SpawnFromPool();
        }

        enabled = false;
	}
}
