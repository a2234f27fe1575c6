/*
 * Records each direct child's active state, local position and local rotation at Awake, so that
 * ResetParts can put every part back as it was.
 */
using System.Collections.Generic;
using UnityEngine;

public class Splitter : MonoBehaviour
{
    List<Transform> parts = new List<Transform>();
    List<bool> partsActive = new List<bool>();
    List<Vector3> partPositions = new List<Vector3>();
    List<Quaternion> partRotations = new List<Quaternion>();

    void Awake()
    {
        // Only direct children are recorded. The four lists share one index, and children added
        // after Awake are never reset.
        foreach (Transform part in transform)
        {
            parts.Add(part);
            partsActive.Add(part.gameObject.activeSelf);
            partPositions.Add(part.localPosition);
            partRotations.Add(part.localRotation);
        }
    }

    public void ResetParts()
    {
        for (int i = 0; i < parts.Count; i++)
        {
            parts[i].gameObject.SetActive(partsActive[i]);
            parts[i].localPosition = partPositions[i];
            parts[i].localRotation = partRotations[i];
        }
    }
}
