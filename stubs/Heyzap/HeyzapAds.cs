// Stand-in for the Heyzap ads SDK: nothing is fetched or shown; it records the start and counts the
// interstitials that the game asks for.
using UnityEngine;

public class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    /// <summary>The publisher id that start was given; null before start.</summary>
    public static string publisherId;

    public static void start(string publisher_id, int options) => publisherId = publisher_id;
}

public class HZInterstitialAd
{
    /// <summary>Interstitials shown since the process began.</summary>
    public static int shown;

    /// <summary>Counts one shown, only after HeyzapAds.start.</summary>
    public static void show(string tag)
    {
        if (HeyzapAds.publisherId == null) return;
        shown++;
        Debug.Log("Heyzap interstitial shown");
    }
}
