// Stand-in for the ad service's script on the "Ads" object: it shows no ad, it only logs which
// one would be shown.
using UnityEngine;

public class Ads : MonoBehaviour
{
	void ShowInterstitial() { Debug.Log("Ads stand-in: ShowInterstitial, no ad shown"); }
	void ShowAds() { Debug.Log("Ads stand-in: ShowAds, no ad shown"); }
}
