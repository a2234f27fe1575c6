/*
 * A pooled section of the level. Each wake from the pool turns its generation trigger back on,
 * resets checkpoint parts after the first use, and randomizes its optional objects. The generator
 * then places the piece and sets its entrance walls through HandleScorePieces, and ClearSpawners
 * empties its spawners before it returns to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelPiece : Poolable
{
    public enum Direction
    {
        up,
        right
    }

    public int requiredLevel;
    public int requiredProgress;

    public List<GameObject> randomizedObjects;
    public List<GameObject> partsToReset;

    public LevelPieceEntrance leftEntrance;
    public LevelPieceEntrance downEntrance;
    public Transform exitPosition;
    public Transform ninjaSpawnPoint;
    public LevelGeneratorTriggerArea generationTrigger;
    public Direction direction;
    public float rotationMultiplier = 1f;
    
    private bool needsReset;

    public Vector3 NinjaSpawnPosition
    {
        get
        {
            return ninjaSpawnPoint ? ninjaSpawnPoint.position : transform.position;
        }
    }

    public override void WakeUp ()
    {
        base.WakeUp();
        generationTrigger.gameObject.SetActive(true);

        // This is false on the first wake, so parts are reset on every wake except the first.
        if (needsReset)
        {
            ResetParts();
        }
        else
        {
            needsReset = true;
        }

        for (int i = 0; i < randomizedObjects.Count; i++)
        {
            LevelElement levelElement = randomizedObjects[i].GetComponent<LevelElement>();
            if (levelElement)
            {
                levelElement.Activate();
            }
            else
            {
                // Random.Range with ints excludes the maximum, so this gives 0 or 1, and each
                // plain object is shown with even odds.
                int random = Random.Range(0, 2);
                if (random > 0)
                {
                    randomizedObjects[i].SetActive(false);
                }
                else
                {
                    randomizedObjects[i].SetActive(true);
                }
            }
        }
    }

    private void ResetParts()
    {
        for (int i = 0; i < partsToReset.Count; i++)
        {
            // Each part must carry a component implementing ResettableForCheckpoint, or the call
            // below throws a NullReferenceException.
            ResettableForCheckpoint resettableForCheckpoint = partsToReset[i].GetComponent(
                typeof(ResettableForCheckpoint)) as ResettableForCheckpoint;
            resettableForCheckpoint.ResetForCheckpoint();
        }
    }

    public override void ResetForPool ()
    {
        ClearSpawners();
        base.ResetForPool();
    }

    public void HandleScorePieces(Direction entranceDirection)
    {
        if (downEntrance)
        {
            // When entered from above, the down entrance gets the splitter wall and the left
            // entrance the regular wall; for Direction.right it is the reverse. Pieces without a
            // down entrance keep their walls as they are.
            bool downIsSplitter = (entranceDirection == Direction.up);
            downEntrance.Activate(downIsSplitter);
            leftEntrance.Activate(!downIsSplitter);
        }
    }

    public void ClearSpawners()
    {
        for (int i = 0; i < partsToReset.Count; i++)
        {
            Spawner spawner = partsToReset[i].GetComponent<Spawner>();
            if (spawner)
            {
                spawner.ClearSpawns();
            }
        }
    }
}
