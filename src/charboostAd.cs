/*
 * Watches pause state: logs once when the game enters pause, then re-arms on unpause so the next
 * pause logs again.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class charboostAd : MonoBehaviour
{
    /// <summary>
    /// True while armed to log on the next pause.
    /// </summary>
    public bool isChartBostAds;

    public charboostAd()
    {
        isChartBostAds = true;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Pause.isPaused)
        {
            if (isChartBostAds)
            {
                isChartBostAds = false;
                Debug.Log("Working111111");
            }
        }
        else
        {
            isChartBostAds = true;
        }
    }

}
