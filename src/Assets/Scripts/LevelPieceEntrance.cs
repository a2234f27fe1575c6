/*
 * Switches an entrance between a splitter wall, reset before it is shown, and a plain wall, with
 * exactly one of them active.
 */
using UnityEngine;

public class LevelPieceEntrance : MonoBehaviour
{
    public Splitter splitterWall;
    public GameObject regularWall;

    public void Activate(bool enableSplitterWall)
    {
        if (enableSplitterWall)
        {
            splitterWall.ResetParts();
        }
        splitterWall.gameObject.SetActive(enableSplitterWall);
        regularWall.SetActive(!enableSplitterWall);
    }
}
