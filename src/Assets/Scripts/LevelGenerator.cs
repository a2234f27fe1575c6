/*
 * Builds an endless level from pooled pieces. Start filters the poolers by the saved world level,
 * holds back those that need progress, then lays the starting pieces. Each later GeneratePiece
 * call releases held-back poolers, recycles the oldest piece when the chain is too long, and picks
 * a random pooler not used recently. It then snaps the new piece to the last piece's exit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelGenerator : MonoBehaviour
{
    public string worldName;
    public int startPieceCount;
    public int allowedPieces;

    public List<LevelPiecePooler> piecePoolers;
    public float pieceRotationVariation = 3;
    public int forbiddenQueueSize = 3;

    private List<LevelPiece> levelPieces;
    private List<LevelPiecePooler> poolersRequiringProgress;
    /// <summary>
    /// Holds the poolers picked most recently and keeps them out of piecePoolers, so the same piece
    /// does not repeat within forbiddenQueueSize picks.
    /// </summary>
    Queue<LevelPiecePooler> forbiddenPieceQueue;

    /// <summary>
    /// Starts at -1 so NextPiece returns levelPieces[0]; starting pieces pass true and leave it
    /// there.
    /// </summary>
    private int currentPieceIndex = -1;
    private int worldLevel;
    private int generatedPieceCount;

    public int WorldLevel
    {
        get
        {
            return worldLevel;
        }
    }

    public int GeneratedPieceCount
    {
        get
        {
            return generatedPieceCount;
        }
    }

	void Start ()
    {
        Spawner.UnlockSpawning();

        worldLevel = InfiniteDataManager.GetWorldLevel(worldName);
        List<LevelPiecePooler> removedPieces = new List<LevelPiecePooler>();
        poolersRequiringProgress = new List<LevelPiecePooler>();
        for (int i = 0; i < piecePoolers.Count; i++)
        {
            LevelPiece levelPiece = piecePoolers[i].poolPrefab.GetComponent<LevelPiece>();
            if (worldLevel < levelPiece.requiredLevel)
            {
                removedPieces.Add(piecePoolers[i]);
            }
            else if (levelPiece.requiredProgress > 0)
            {
                removedPieces.Add(piecePoolers[i]);
                poolersRequiringProgress.Add(piecePoolers[i]);
            }
        }

        for (int i = 0; i < removedPieces.Count; i++)
        {
            piecePoolers.Remove(removedPieces[i]);
        }
        
        levelPieces = new List<LevelPiece>();
        forbiddenPieceQueue = new Queue<LevelPiecePooler>();
        for (int i = 0; i < startPieceCount; i++)
        {
            GeneratePiece(true);
        }
	}

    public void GeneratePiece(bool startGeneration = false)
    {
        List<LevelPiecePooler> removedPicePoolers = null;
        for (int i = 0; i < poolersRequiringProgress.Count; i++)
        {
            LevelPiece levelPiece = poolersRequiringProgress[i].poolPrefab.GetComponent<LevelPiece>();
            // This runs before generatedPieceCount is incremented, so a requiredProgress of 10
            // first makes the piece available for the 11th piece, in this same call.
            if (levelPiece.requiredProgress <= generatedPieceCount)
            {
                if (removedPicePoolers == null)
                {
                    removedPicePoolers = new List<LevelPiecePooler>();
                }
                removedPicePoolers.Add(poolersRequiringProgress[i]);
            }
        }

        if (removedPicePoolers != null)
        {
            for (int i = 0; i < removedPicePoolers.Count; i++)
            {
                piecePoolers.Add(removedPicePoolers[i]);
                poolersRequiringProgress.Remove(removedPicePoolers[i]);
            }
        }
        
        if (!startGeneration)
        {
            currentPieceIndex++;
        }
        // This is checked before the new piece is appended, so with allowedPieces 5 the chain
        // holds 6 pieces. The decrement keeps currentPieceIndex on the same piece after the oldest
        // one shifts out.
        if (levelPieces.Count > allowedPieces)
        {
            LevelPiece discardedPiece = levelPieces[0];
            discardedPiece.ResetForPool();
            levelPieces.Remove(discardedPiece);
            if (!startGeneration)
            {
                currentPieceIndex--;
            }
        }

        // With forbiddenQueueSize 3 and picks A, B, C, A returns to the candidates on the fourth
        // call, so a pooler recurs no more often than every fourth piece.
        if (forbiddenPieceQueue.Count >= forbiddenQueueSize)
        {
            piecePoolers.Add(forbiddenPieceQueue.Dequeue());
        }

        // At least one candidate must remain once the forbidden poolers are taken out, or indexing
        // [0] throws.
        Helpers.Shuffle(piecePoolers);
        LevelPiecePooler piecePooler = piecePoolers[0];
        LevelPiece nextPiece = piecePooler.SpawnFromPool().GetComponent<LevelPiece>();
        forbiddenPieceQueue.Enqueue(piecePooler);
        piecePoolers.Remove(piecePooler);

        // Tilts the piece about the z axis by a random angle within plus or minus
        // pieceRotationVariation degrees, scaled by rotationMultiplier.
        nextPiece.transform.Rotate(Vector3.forward * Random.Range(-pieceRotationVariation, pieceRotationVariation) * nextPiece.rotationMultiplier);

        // The first piece sits at the generator and is treated as entered from above; later pieces
        // start at the previous exit and take its direction.
        if (levelPieces.Count < 1)
        {
            nextPiece.transform.position = transform.position;
            nextPiece.HandleScorePieces(LevelPiece.Direction.up);
        }
        else
        {
            LevelPiece lastPiece = levelPieces[levelPieces.Count - 1];
            nextPiece.transform.position = lastPiece.exitPosition.position;
            nextPiece.HandleScorePieces(lastPiece.direction);
        }

        levelPieces.Add(nextPiece);

        generatedPieceCount++;
    }

    public LevelPiece NextPiece
    {
        get
        {
            return levelPieces[currentPieceIndex + 1];
        }
    }

    public void ClearLevelPieceSpawners()
    {
        for (int i = 0; i < levelPieces.Count; i++)
        {
            levelPieces[i].ClearSpawners();
        }
    }
}
