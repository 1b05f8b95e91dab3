using UnityEngine;

/// <summary>
/// Holds the AdMob interstitial id of a level that shows ads.
/// </summary>
public class IAS : MonoBehaviour
{

    public string admobID;
}
