using UnityEngine;

public class InAppManager : MonoBehaviour{

	static int saleId = 0;

	void Awake(){
		// Kept alive across scene loads.
		DontDestroyOnLoad(this.gameObject);
	}

	void Start () {
	}
	
	private static void getBlackberryProductPrice(){
	}
	
	public static void initiatePurchase(string itemId){
		Unibiller.initiatePurchase(itemId);
	}
	
	/// <summary>
	/// Offers rotate per call: trucks bundle, then no-ads, then nothing. The counter advances even
	/// when an offer is skipped, e.g. calls 1–4 give trucks, no-ads, none, trucks.
	/// </summary>
	public static void ShowSale(){
		if( saleId%3 == 0 ){
			if( !StoreController.OwnTruck(Unibiller.AllPurchasableItems[UnibillController.IAP_ALL_TRUCKS].Id) ){
				Unibiller.initiatePurchase( Unibiller.AllPurchasableItems[UnibillController.IAP_ALL_TRUCKS].Id );
			}
		}else if( saleId%3 == 1 ){
			if( AdController.ShouldShowAds()){
				Unibiller.initiatePurchase( Unibiller.AllPurchasableItems[UnibillController.IAP_NO_ADS].Id );
			}
		}
		saleId++;
	}

	public static void blackberryReceivedPrice(){
		getBlackberryProductPrice ();
	}
	
	public static void blackberryReceivedPriceFailed(){
		getBlackberryProductPrice ();
	}
	
	public static void finishedBlackBerry(string itemId){
		// Ids arrive with underscores; "a_b" becomes "a.b" before matching.
		itemId = itemId.Replace("_",".");
		InAppManager.finished (itemId);
	}
	
	private static bool wasTruckPurchase(string itemId){
		foreach(TruckInfo truckInfoCurrent in TruckInfoLoader.listOfTruckInfo){
			if( itemId == truckInfoCurrent.bundleId){
				return true;
			}
		}
		return false;
	}

	public static void finished(string itemId){
		// Truck ids are checked first, so an id that is also a product id counts as a truck.
		if( wasTruckPurchase(itemId)){
			StoreController.SetTruckAsOwned (itemId);
			MenuController.sharedInstance().updateTruckInfo();
		}else if( itemId == Unibiller.AllPurchasableItems[UnibillController.IAP_NO_ADS].Id ){
			AdController.OnBuyNoAds();
		}else if( itemId == Unibiller.AllPurchasableItems[UnibillController.IAP_ALL_TRUCKS].Id ){
			StoreController.SetAllTruckAsOwned();
			MenuController.sharedInstance().updateTruckInfo();
		}
		Debug.Log("Item " + itemId + " puchased");
	}

	public static void failed(string itemId){
	}
}
