/*
 * Requests an interstitial ad at start. When the "ad" preference is 0, it polls once per frame
 * until the ad is ready, then displays it.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class TestAD : MonoBehaviour 
{



	void Start() 
	{
				AdMobAndroid.requestInterstitial ("ADMOB_INTERSTITIAL_UNIT_ID_PLACEHOLDER");
		if (PlayerPrefs.GetInt ("ad") == 0) {
			StartCoroutine ("ReceiveAD");
				}
	}
	void Update()
	{

	}
	IEnumerator ReceiveAD ()
	{
		while (!AdMobAndroid.isInterstitialReady())
		{
			yield return null;
		}

		AdMobAndroid.displayInterstitial();
	}


}
