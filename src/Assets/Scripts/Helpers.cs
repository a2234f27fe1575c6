using System.Collections.Generic;
using UnityEngine;

public static class Helpers
{
    public static void Shuffle<T>(List<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            T temp = list[i];
            list[i] = list[j];
            list[j] = temp;
        }
    }

    // The rotation about the z axis that turns up into the given direction.
    public static Quaternion LookRotation(Vector3 up)
    {
        return Quaternion.AngleAxis(Mathf.Atan2(-up.x, up.y) * Mathf.Rad2Deg, Vector3.forward);
    }
}
