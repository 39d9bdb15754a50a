/*
 * At start, shows a bottom-centered smart banner ad, but only when the "ad" preference reads 0,
 * which is also what an unset key returns.
 */
using UnityEngine;

public class Admob_Main : MonoBehaviour 
{	

	
	void Start() 
	{
		if (PlayerPrefs.GetInt ("ad") == 0) {
						Prime31.AdMobAndroid.createBanner ("ADMOB_BANNER_UNIT_ID_PLACEHOLDER", AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
			
				}
	}
	
}
