// Stand-in for the LeadBolt ads plug-in: the component on the scene's LeadBoltAd object that answers
// the showAds message. Nothing is fetched or shown; it counts the ads asked for.
using UnityEngine;

public class LeadBoltAd : MonoBehaviour
{
    public int adsShown;

    public void showAds()
    {
        adsShown++;
        Debug.Log("LeadBolt ad shown");
    }
}
