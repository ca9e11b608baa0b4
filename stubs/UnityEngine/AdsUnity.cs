// Stand-in of the ad service (not rebuilt): answers ViewAdsUnity by writing a line.
using UnityEngine;

public class AdsUnity : MonoBehaviour
{
	void ViewAdsUnity()
	{
		Debug.Log("Ad shown (ad service stand-in)");
	}
}
