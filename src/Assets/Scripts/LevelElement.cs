/*
 * On each activation, picks one active variant from a list of alternate objects, after first
 * dropping the variants whose required world level is above the generator's.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelElement : MonoBehaviour
{
    public List<LevelAndObject> alternateObjects;

    private bool activated;

    public virtual void Activate()
    {
        if (!activated)
        {
            activated = true;
            LevelGenerator levelGenerator = GameObject.FindGameObjectWithTag("Level Generator").GetComponent<LevelGenerator>();
            // Removals are applied after the loop because removing by index inside it would skip
            // the next element.
            List<LevelAndObject> removables = new List<LevelAndObject>();
            for (int i = 0; i < alternateObjects.Count; i++)
            {
                if (levelGenerator.WorldLevel < alternateObjects[i].requiredLevel)
                {
                    removables.Add(alternateObjects[i]);
                    alternateObjects[i].gameObject.SetActive(false);
                }
            }

            for (int i = 0; i < removables.Count; i++)
            {
                alternateObjects.Remove(removables[i]);
            }
        }

        if (alternateObjects.Count < 1)
        {
            return;
        }

        // Example: at WorldLevel 2 with variants requiring 1, 1 and 3, the third is dropped once,
        // and each call enables one of the first two.
        Helpers.Shuffle(alternateObjects);
        alternateObjects[0].gameObject.SetActive(true);
        for (int i = 1; i < alternateObjects.Count; i++)
        {
            alternateObjects[i].gameObject.SetActive(false);
        }
    }
}

[System.Serializable]
public class LevelAndObject
{
    public GameObject gameObject;
    public int requiredLevel = 1;
}
