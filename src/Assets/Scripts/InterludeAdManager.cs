/*
 * Shows an interstitial ad on every adInterval-th scene start, and the static counter keeps its
 * count across scene loads.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class InterludeAdManager : MonoBehaviour
{
    public int adInterval = 4;

    private static int plays = 0;

    void Start()
    {
        if (InfiniteDataManager.AreAdsRemoved() || !Advertisement.isSupported)
        {
            return;
        }

        plays++;

        // With adInterval 4, the fourth start resets plays to 0 and shows an ad if one is ready;
        // if none is ready, that turn passes with no ad.
        if (plays >= adInterval)
        {
            plays = 0;
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
        }
    }
}
