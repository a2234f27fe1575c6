/*
 * A spirit that flies straight along its given direction for flyOutTime. After that, each physics
 * step steers it at the Player-tagged object, and it is collected once it comes within
 * collectDistance.
 */
using UnityEngine;

public class Spirit : CollectableSpirit
{
    public float speed = 10;
    public float flyOutTime = .5f;
    public float collectDistance = .5f;

    Transform ninja;
    Vector3 direction;
    float flightTime;

    public void GiveDirection(Vector3 newDirection)
    {
        // Normalized so that speed alone sets the distance covered per second of fixed time; a
        // zero vector stays zero.
        direction = newDirection.normalized;
        flightTime = 0;
    }

    void FixedUpdate()
    {
        if (!ninja)
        {
            ninja = GameObject.FindGameObjectWithTag("Player").transform;
        }

        flightTime += Time.fixedDeltaTime;
        // Homing begins at the first step whose accumulated time exceeds flyOutTime, and the
        // direction is re-aimed every step after that.
        bool returning = flightTime > flyOutTime;
        if (returning)
        {
            direction = (ninja.position - transform.position).normalized;
        }
        transform.position += direction * speed * Time.fixedDeltaTime;

        if (returning && Vector3.Distance(transform.position, ninja.position) <= collectDistance)
        {
            EnterNinja();
        }
    }
}
