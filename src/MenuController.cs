using UnityEngine;

public class MenuController : MonoBehaviour {

	private static MenuController instance;
	public int truckIndex;

	void Awake(){
		instance = this;
	}

	public static MenuController sharedInstance(){
		return instance;
	}

	/// <summary>
	/// truckIndex must lie within the loaded truck list, or the lookup throws.
	/// </summary>
	public void updateTruckInfo(){
		string bundleId = TruckInfoLoader.listOfTruckInfo[this.truckIndex].bundleId;
		this.guiText.text = bundleId + (StoreController.OwnTruck(bundleId) ? " owned" : " locked");
	}
}
