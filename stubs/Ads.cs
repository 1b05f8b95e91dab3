// Stand-ins for the ad plugins the scripts call (AdMob's Android plugin, AdColony, Unity Ads):
// they show nothing and write what would be shown to the log. AdColony has a video only when a
// test sets videoAvailable.
using UnityEngine;

public static class AdMobAndroid
{
    static bool ready;

    public static void requestInterstital(string adUnitId)
    {
        ready = true;
    }

    public static bool isInterstitalReady()
    {
        return ready;
    }

    public static void displayInterstital()
    {
        ready = false;
        Engine.Log("AdMobAndroid.displayInterstital");
    }
}

public static class AdColony
{
    public static bool videoAvailable;

    public static bool IsVideoAvailable(string zoneId)
    {
        return videoAvailable;
    }

    public static void ShowVideoAd(string zoneId)
    {
        Engine.Log("AdColony.ShowVideoAd " + zoneId);
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show()
        {
            Engine.Log("Advertisement.Show");
        }
    }
}
