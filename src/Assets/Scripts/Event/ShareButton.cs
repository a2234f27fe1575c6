/*
 * Opens the native share sheet with a screenshot attached. The tagged event system stays disabled
 * until the sheet reports back, whatever the share result.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class ShareButton : MonoBehaviour
{
    GameObject eventSystem;

    private void Start()
    {
        eventSystem = GameObject.FindGameObjectWithTag("Event System");
    }

    public void Share()
    {
        eventSystem.SetActive(false);

        ShareSheet _shareSheet = new ShareSheet();
        _shareSheet.AttachScreenShot();
        NPBinding.UI.SetPopoverPointAtLastTouchPosition();
        NPBinding.Sharing.ShowView(_shareSheet, FinishedSharing);
    }

    void FinishedSharing(eShareResult _result)
    {
        eventSystem.SetActive(true);
    }
}
