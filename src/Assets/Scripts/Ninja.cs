/*
 * The player. A click launches it along its up direction at attackSpeed times speedMultiplier, but
 * only while it is alive and time is running. Any collision lands it, and a trigger contact with a
 * Saw Chaser-tagged collider kills it once and reports the death.
 */
using UnityEngine;

public class Ninja : MonoBehaviour
{
    public NinjaKarmaText karmaText;
    public float attackSpeed = 20;
    public float walkingSpeed = .1f;
    public float speedMultiplier = 1;

    Rigidbody2D rigid;

    public bool Attacking { get; private set; }
    public bool AttackInProgress { get; private set; }
    public bool Grounded { get; private set; }
    public bool Dead { get; private set; }

    public bool Walking
    {
        get { return Grounded && rigid && rigid.velocity.magnitude > walkingSpeed; }
    }

    void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        // Cleared every frame first, so Attacking is true only in the frame of the click, while
        // AttackInProgress lasts until the next collision.
        Attacking = false;
        if (Dead || Time.timeScale == 0 || !Input.GetMouseButtonDown(0)) return;

        Attacking = true;
        AttackInProgress = true;
        Grounded = false;
        if (rigid)
        {
            rigid.velocity = transform.up * attackSpeed * speedMultiplier;
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Grounded = true;
        AttackInProgress = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (Dead || !other.CompareTag("Saw Chaser")) return;

        Dead = true;
        InfiniteGameManager.ReportDeath(karmaText);
    }
}
