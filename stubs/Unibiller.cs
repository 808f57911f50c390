// Stand-in for the Unibill billing plug-in: no store; answers unpaid unless a test sets answerPaid.
using System;
using UnityEngine;

public class PurchasableItem {
	public string Id;
}

public class Unibiller {

	public static bool answerPaid;
	public static event Action<string> onPurchaseComplete, onPurchaseFailed;
	public static PurchasableItem[] AllPurchasableItems = Array.ConvertAll(((TextAsset)Resources.Load("products")).text.Trim().Split('\n'), line => new PurchasableItem{ Id = line.Trim() });

	public static void initiatePurchase(string itemId){
		(answerPaid ? onPurchaseComplete : onPurchaseFailed)?.Invoke(itemId);
	}
}
