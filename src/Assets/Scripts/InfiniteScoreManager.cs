/*
 * Tracks one run's stats: progress steps, farthest distance from the start point, the attack combo
 * and money picked up. Start finds the Ninja and LevelGenerator by tag and shows the stored
 * balance. Update then recomputes combo and distance each frame. Score multiplies progress by the
 * world level, so it needs Start to have run.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfiniteScoreManager : MonoBehaviour
{
    public InfiniteScoreText scoreText;

    private int progress;
    private int collectedMoney;

    private Ninja ninja;
    private Vector3 ninjaStartPosition;
    private float bestDistance;
    private LevelGenerator levelGenerator;

    public Text collectedMoneyText;
    private bool ninjaWasAttacking;
    private int currentCombo = 1;
    /// <summary>
    /// Balance snapshot from the last RefreshMoney; the money label shows it plus this run's
    /// pickups.
    /// </summary>
    private int totalMoney;

    public int CurrentCombo
    {
        get
        {
            return currentCombo;
        }
    }

    public int ProgressCount
    {
        get
        {
            return progress;
        }
    }

    public float NinjaDistance
    {
        get
        {
            return bestDistance;
        }
    }

    public int Score
    {
        get
        {
            return (progress * levelGenerator.WorldLevel);
        }
    }

    public int CollectedMoney
    {
        get
        {
            return collectedMoney;
        }
    }

    // Use this for initialization
    void Start()
    {
        ninja = GameObject.FindGameObjectWithTag("Player").GetComponent<Ninja>();
        ninjaStartPosition = ninja.transform.position;
        levelGenerator = GameObject.FindGameObjectWithTag("Level Generator").GetComponent<LevelGenerator>();
        RefreshMoney();
    }

    // Update is called once per frame
    void Update()
    {
        HandleCombo();
        HandleNinjaDistance();
    }

    /// <summary>
    /// Straight-line distance on all axes from the start position; only the maximum is kept, so
    /// moving back never lowers it.
    /// </summary>
    private void HandleNinjaDistance()
    {
        float distance = Vector3.Distance(ninjaStartPosition, ninja.transform.position);
        if (distance > bestDistance)
        {
            bestDistance = distance;
        }
    }

    public void Progress()
    {
        progress++;
        scoreText.GainScore();
    }

    /// <summary>
    /// Each pickup is also saved at once through AddMoney, so it persists even if the run ends
    /// early.
    /// </summary>
    public void GainMoney(int amount)
    {
        collectedMoney += amount;
        collectedMoneyText.text = (totalMoney + collectedMoney).ToString();
        InfiniteDataManager.AddMoney(amount);
    }

    /// <summary>
    /// Counts an attack only on the frame Attacking turns true. Resets to 1 once no attack is in
    /// progress and the ninja is grounded, e.g. two attacks started in the air make the combo 3.
    /// </summary>
    private void HandleCombo()
    {
        if(!ninja)
        {
            return;
        }

        if (!ninjaWasAttacking && ninja.Attacking)
        {
            currentCombo++;
        }
        ninjaWasAttacking = ninja.Attacking;

        if (!ninja.AttackInProgress && ninja.Grounded)
        {
            currentCombo = 1;
        }
    }

    public void RefreshMoney()
    {
        totalMoney = InfiniteDataManager.GetMoneyAmount();
        collectedMoneyText.text = totalMoney.ToString();
    }
}
