/*
 * Pooler subtype that marks the poolers LevelGenerator draws level pieces from.
 */
using UnityEngine;

public class LevelPiecePooler : Pooler
{
}
