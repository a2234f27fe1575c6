/*
 * Animates a money counter from its old value to a new one along a ticking curve, and shifts a
 * spirit icon sideways according to how many digits the number has.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyText : MonoBehaviour
{
    public float textAnimationSpeed;
    public float spiritOffsetPerThousandMoneys;
    public Transform spirit;
    Vector3 spiritStartPosition;

    Text text;
    int startMoney;
    int currentMoney;
    int targetMoney;

    public Transform startPositionObject;

    public CurveTicker animationMotion;

    public Transform shopSpiritTarget;

    public int Money { get { return targetMoney; } }

    private void Awake()
    {
        text = GetComponent<Text>();
        startMoney = currentMoney = targetMoney = InfiniteDataManager.GetMoneyAmount();

        text.text = targetMoney.ToString();

        spiritStartPosition = spirit.position;

        OffsetSpirit();
    }

    public void UpdateText(int newMoneyAmount)
    {
        animationMotion.ResetMotion();
        // Starting from the value currently shown lets a new target interrupt a running animation
        // without a jump.
        startMoney = currentMoney;
        targetMoney = newMoneyAmount;
    }

    private void FixedUpdate()
    {
        if (currentMoney == targetMoney) return;

        int moneyDiff = targetMoney - startMoney;
        // Example: going from 500 to 1500 with a curve value of 0.25 shows 500 + 250 = 750.
        // Updates stop once the counter equals the target.
        currentMoney = startMoney + (int)Mathf.Round(moneyDiff * animationMotion.Value);

        text.text = currentMoney.ToString();

        animationMotion.Tick();

        OffsetSpirit();
    }

    void OffsetSpirit()
    {
        Vector3 startPos = (startPositionObject) ? startPositionObject.position : spiritStartPosition;

        // Each digit short of six moves the spirit one offset to the right: "1234" has length 4,
        // so it shifts by 2 offsets, and seven digits shift it left by one.
        spirit.transform.position = startPos + (6 - text.text.Length) * spiritOffsetPerThousandMoneys * Vector3.right;
    }

}
