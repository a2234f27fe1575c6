/*
 * Declares a static death-report method taking a karma text, with an empty body.
 */
using UnityEngine;

public static class InfiniteGameManager
{
    public static void ReportDeath(NinjaKarmaText ninjaKarmaText)
    {
    }
}
