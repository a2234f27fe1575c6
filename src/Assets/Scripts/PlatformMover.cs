/*
 * Each physics step places the object at its start local position plus offset times the curve
 * value. The curve restarts once it passes its last key, so the motion loops.
 */
using UnityEngine;

public class PlatformMover : MonoBehaviour
{
    public CurveTicker motion;
    public Vector3 offset;

    Vector3 startPosition;

    void Start()
    {
        startPosition = transform.localPosition;
    }

    void FixedUpdate()
    {
        motion.Tick();
        if (motion.Off)
        {
            motion.ResetMotion();
        }
        transform.localPosition = startPosition + offset * motion.Value;
    }
}
