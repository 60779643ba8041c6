// Stand-in for the ad service: ShowAd shows nothing and only logs.
using UnityEngine;

public class Ads
{
    public static Ads instance = new Ads();

    public void ShowAd()
    {
        Debug.Log("Ads stand-in: an ad would show here");
    }
}
