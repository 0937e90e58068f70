/*
 * Grants what a successful Google Play purchase bought, choosing the reward by the SKU's index in
 * allSkus, so the order of both arrays matters. Indexes 0 to 5 add the matching CoinsInPack coins.
 * Index 6 stores the NoAdsPurchase flag that ExternalInterfaceHandler checks; 7 and 9 unlock all
 * levels, and 8 and 9 all trains. The handler is subscribed only while the component is enabled.
 */
using System;
using UnityEngine;
using Prime31;

public class InAppPurchaseManager : MonoBehaviour
{
	public static string[] allSkus = new string[] { "coins_pack_1", "coins_pack_2", "coins_pack_3", "coins_pack_4", "coins_pack_5", "coins_pack_6", "no_ads", "unlock_all_levels", "unlock_all_trains", "unlock_all_levels_trains" };
	public static int[] CoinsInPack = new int[] { 1000, 2500, 5000, 10000, 25000, 50000 };

	void OnEnable ()
	{
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
	}

	void OnDisable ()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
	}

	void purchaseSucceededEvent (GooglePurchase purchase)
	{
		// An unknown SKU gives -1 and matches no case; coins_pack_2 gives 1 and adds 2500 to the
		// stored coins.
		int product = Array.IndexOf (allSkus, purchase.productId);
		if (product >= 0 && product < CoinsInPack.Length)
			PlayerPrefs.SetInt (GlobalVariables.sTotalCoinsAvaliable, PlayerPrefs.GetInt (GlobalVariables.sTotalCoinsAvaliable) + CoinsInPack [product]);
		if (product == 6)
			PlayerPrefs.SetString ("NoAdsPurchase", "Success");
		if (product == 7 || product == 9)
			PlayerPrefs.SetInt (GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
		if (product == 8 || product == 9)
			PlayerPrefs.SetInt (GlobalVariables.sTotalTrainsUnlocked, GlobalVariables.iTotalTrains);
	}
}
