/*
 * Restores the rotation captured at start every LateUpdate, undoing any rotation applied earlier
 * in the frame.
 */
using UnityEngine;

public class RuneStoneRotationHack : MonoBehaviour
{
    Ninja ninja;
    Quaternion startRotation;

    void Start()
    {
        ninja = GameObject.FindGameObjectWithTag("Player").GetComponent<Ninja>();
        startRotation = transform.rotation;
    }

    void LateUpdate()
    {
        transform.rotation = startRotation;
    }
}
