using UnityEngine;

public class AdController {

	public static bool ShouldShowAds(){
		// A key that was never set reads 0, so ads show until they are bought.
		return PlayerPrefs.GetInt("noAds") == 0;
	}

	public static void OnBuyNoAds(){
		PlayerPrefs.SetInt("noAds", 1);
	}
}
