/*
 * On any 2D trigger entry, tells the tagged saw chaser to travel up or right at this room's speed
 * multiplier.
 */
using UnityEngine;

public class SawDirectionTrigger : MonoBehaviour
{
    public enum Direction { up, right }

    SawChaser sawChaser;
    public Direction direction;
    public float roomSpeed = 1;

    void Start()
    {
        sawChaser = GameObject.FindGameObjectWithTag("Saw Chaser").GetComponent<SawChaser>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        sawChaser.ChangeDirection(direction == Direction.up, roomSpeed);
    }
}
