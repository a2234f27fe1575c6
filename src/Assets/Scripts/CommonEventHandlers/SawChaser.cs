/*
 * Moves a saw after the player along one axis, up or right as set by ChangeDirection, starting
 * once the player first attacks. Each step's speed is the base speed plus a bonus per generated
 * level piece, scaled by the room multiplier and the slow-down ticker, and cut near the player by
 * slowDownCurve. The saw also eases sideways toward the player's line, turns to face its axis, and
 * jumps closer when it is more than warpDistance away.
 */
using UnityEngine;

public class SawChaser : MonoBehaviour
{
    public CurveTicker continueSlowDownMotion;
    public AnimationCurve slowDownCurve;
    public float chaseStartSpeed;
    public float acceleration;
    public float rotationSpeed;
    public float warpDistance;
    public float progressAccelerationFactor; //speed added per piece generated
    public float centerSpeed; //the speed at which saw recenters when changing direction
    public float slowDownDistance;

    float chaseSpeed;
    Ninja ninja;
    bool started;
    LevelGenerator levelGenerator;
    bool paused;
    float roomSpeedMultiplier = 1;

    bool up = true;

    void Start()
    {
        ninja = GameObject.FindGameObjectWithTag("Player").GetComponent<Ninja>();
        chaseSpeed = chaseStartSpeed;
        continueSlowDownMotion.MotionTime = 100;

        levelGenerator = GameObject.FindGameObjectWithTag("Level Generator").GetComponent<LevelGenerator>();
    }

    void FixedUpdate()
    {
        if (paused) return;
        // The chase and its music start on the first step with an attack in progress; until then
        // nothing moves.
        if (!started)
        {
            if (!ninja.AttackInProgress) return;

            started = true;
            GameObject.FindGameObjectWithTag("Background Randomizer").GetComponent<BackgroundRandomizer>().PlayMusic();
        }

        float contSlowDMult = continueSlowDownMotion.Off ? 1 : continueSlowDownMotion.Value;

        // For example, chaseStartSpeed 5, factor 0.1 and 20 pieces give 7 units/s, which is 0.14
        // per 0.02 s step when both multipliers are 1.
        float dTMultiplier = (chaseSpeed + progressAccelerationFactor * levelGenerator.GeneratedPieceCount)
            * Time.fixedDeltaTime * roomSpeedMultiplier * contSlowDMult;
        continueSlowDownMotion.Tick();

        float ninjaDistance = Vector3.Distance(transform.position, ninja.transform.position);
        if (ninjaDistance <= slowDownDistance)
            dTMultiplier *= slowDownCurve.Evaluate(ninjaDistance / slowDownDistance);

        if (ninja.Dead)
        {
            // After death the saw keeps moving along its own up vector, skipping steering and
            // warping.
            transform.position += transform.up * dTMultiplier;
            return;
        }

        Vector3 newPos = transform.position;
        float centeringValue = 0;
        if (up)
        {
            centeringValue = Mathf.Lerp(transform.position.x, ninja.transform.position.x, centerSpeed * Time.fixedDeltaTime);
            centeringValue = centeringValue - transform.position.x;
            float newPosY = transform.position.y + dTMultiplier;
            newPos = new Vector3(transform.position.x, newPosY);
        }
        else
        {
            centeringValue = Mathf.Lerp(transform.position.y, ninja.transform.position.y, centerSpeed * Time.fixedDeltaTime);
            centeringValue = transform.position.y - centeringValue;
            float newPosX = transform.position.x + dTMultiplier;
            newPos = new Vector3(newPosX, transform.position.y);
        }

        Vector3 upDir = up ? Vector3.up : Vector3.right;
        transform.rotation = Quaternion.Lerp(transform.rotation, Helpers.LookRotation(upDir), rotationSpeed * Time.fixedDeltaTime);

        Vector3 leftRight = new Vector3(transform.up.y, -transform.up.x);
        // leftRight is transform.up turned a quarter to the right. Facing up it is +x, so x moves
        // toward the player. Facing right it is -y, and centeringValue was taken as y minus the
        // eased y, so y also moves toward the player.
        newPos += leftRight * centerSpeed * centeringValue;

        if (ninjaDistance > warpDistance)
        {
            Vector3 tempDir = ninja.transform.position - transform.position;
            tempDir.Normalize();
            // Places the saw on the line to the player at 90% of its current distance, so 50
            // becomes 45.
            transform.position
                = ninja.transform.position - tempDir * ninjaDistance * .9f;

            return;
        }

        transform.position = newPos;
    }

    public void ChangeDirection(bool goingUp, float speed)
    {
        roomSpeedMultiplier = speed;
        up = goingUp;
    }

    [Signal]
    void StartChase()
    {
        enabled = true;
    }

    public void Pause()
    {
        paused = true;
    }

    public void Unpause()
    {
        paused = false;
        continueSlowDownMotion.ResetMotion();
    }
}
