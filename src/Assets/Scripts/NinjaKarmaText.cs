/*
 * Has no behaviour; Ninja passes its reference to InfiniteGameManager.ReportDeath.
 */
using UnityEngine;

public class NinjaKarmaText : MonoBehaviour
{
}
