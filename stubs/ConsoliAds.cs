// Stand-in for the ad SDK's ConsoliAds class, not the SDK: it logs what would be shown and shows
// nothing. The SDK's enums stay in src/ConsoliAds.cs.
using UnityEngine;

public class ConsoliAds
{
    public static ConsoliAds Instance { get; } = new ConsoliAds();

    public void initialize(bool userConsent)
    {
        Debug.Log("Ads: initialized");
    }

    public void ShowInterstitial(int sceneIndex)
    {
        Debug.Log("Ads: interstitial " + sceneIndex);
    }

    public void ShowBanner(int sceneIndex)
    {
        Debug.Log("Ads: banner " + sceneIndex);
    }
}
