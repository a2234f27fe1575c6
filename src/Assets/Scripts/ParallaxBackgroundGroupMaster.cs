/*
 * Copies its inspector distances into the static limits that every ParallaxBackgroundGroup reads.
 * It draws them as a cyan box, centered on the camera in play mode; for example, limits of 50 and
 * 30 give a box 100 by 60.
 */
using UnityEngine;

public class ParallaxBackgroundGroupMaster : MonoBehaviour
{
    public float maxXDistance = 50;
    public float maxYDistance = 30;

    void Awake()
    {
        ParallaxBackgroundGroup.maxXDistance = maxXDistance;
        ParallaxBackgroundGroup.maxYDistance = maxYDistance;
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.cyan;
        Vector3 pos = Application.isPlaying ? Camera.main.transform.position : transform.position;
        Gizmos.DrawWireCube(pos, new Vector3(2f * maxXDistance, 2f * maxYDistance));
    }
}
