using UnityEngine;

public class StoreController {

	public static bool OwnTruck(string bundleId){
		// The allTrucks flag unlocks every truck, whatever the truck's own key holds.
		return PlayerPrefs.GetInt("allTrucks") == 1 || PlayerPrefs.GetInt(bundleId) == 1;
	}

	public static void SetTruckAsOwned(string bundleId){
		PlayerPrefs.SetInt(bundleId, 1);
	}

	public static void SetAllTruckAsOwned(){
		PlayerPrefs.SetInt("allTrucks", 1);
	}
}
