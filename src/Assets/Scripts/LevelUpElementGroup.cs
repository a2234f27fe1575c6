/*
 * Holds a cost and a set of objects, with no behaviour of its own.
 */
using UnityEngine;

public class LevelUpElementGroup : MonoBehaviour
{

    public int cost;
    public GameObject[] elements;
}
