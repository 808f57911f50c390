using UnityEngine;

public class UnibillController : MonoBehaviour {

	public const int IAP_ALL_TRUCKS = 0;
	public const int IAP_NO_ADS = 1;

	void Awake(){
		// From here on, InAppManager receives every purchase result.
		Unibiller.onPurchaseComplete += InAppManager.finished;
		Unibiller.onPurchaseFailed += InAppManager.failed;
	}
}
