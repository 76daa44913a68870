using UnityEngine;
using System.Collections.Generic;  // so we can parse the plugin return data

public class InAppPurchaseManager : MonoBehaviour 
{		
	// List to store info fetched from PlayMarket store
	public static List<GoogleSkuInfo> storeProducts;
	public static string pricesArrayKey="pricesArrayKey";

	// IDs of all products available for purchase
	public static string[] allSkus = new string[]
	{
		"com.daldalor.impossiblecarracinggames2017.noads",
		"com.daldalor.impossiblecarracinggames2017.100kcoins",
		"com.daldalor.impossiblecarracinggames2017.300kcoins",
		"com.daldalor.impossiblecarracinggames2017.800kcoins",
		"com.daldalor.impossiblecarracinggames2017.1000kcoins",
		"com.daldalor.impossiblecarracinggames2017.unlockalllevels",
		"com.daldalor.impossiblecarracinggames2017.unlockallcars",
	};

	public static List<string> prices = new List<string> ();
	void Start () 
	{
		string[] somekey=new string[3]{"1","2","3"};
		// This overwrites any stored array under pricesArrayKey with the same three entries on
		// every Start.
		PlayerPrefsX.SetStringArray (pricesArrayKey, somekey);
		// this key is provided by the Android developer portal
		string key = "your public key from the Android developer portal here";
		key="YOUR_GOOGLE_PLAY_LICENSE_KEY";

		GoogleIAB.init( key );
		// setup all the events to listen for
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

		// Invoke looks the method up by name, so renaming initQueryInventory silently stops the
		// inventory query.
		Invoke ("initQueryInventory",5f);
	}

	private void initQueryInventory(){
		GoogleIAB.queryInventory( allSkus );
	}
	
	private void billingSupportedEvent()
	{
		Debug.Log( "Renlatia billingSupportedEvent" );
	}

	private void billingNotSupportedEvent( string error )
	{
		Debug.Log( "Renlatia billingNotSupportedEvent: " + error);
	}

	private void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "Renlatia purchased Item=" + purchase.productId );

		// The index into allSkus selects the reward: 0 is no ads, 1 to 4 are the coin packs, 5 is
		// all levels and 6 is all cars. Reordering allSkus changes which reward each product
		// grants.
		if (purchase.productId == allSkus [0]) {					//no ads bought
			PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
		} else if (purchase.productId == allSkus[1]) {		//buy more more 100K coins
			// The pack adds to the stored total, for example 250000 + 100000 = 350000.
			PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+100000);
		} else if (purchase.productId == allSkus[2]) {		//buy more more 300K coins
			PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+300000);
		} else if (purchase.productId == allSkus[3]) {		//buy more more 800K coins
			PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+800000);
		} else if (purchase.productId == allSkus[4]) {		//buy more more 1 Million coins
			PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+1000000);
		} else if (purchase.productId == allSkus[5]) {		//unlock all levels
			// This sets the value to 36 whatever it was before.
			PlayerPrefs.SetInt("UnlockedLevels",36);
		} else if (purchase.productId == allSkus [6]) {					//unlock all Cars
			// Cars are numbered 1 to 12 inclusive, giving keys such as "Car3Unlocked".
			for (int i = 1; i <= 12; i++) {
				PlayerPrefs.SetInt ("UnlockedCarEngineParts" + i, 1);
				PlayerPrefs.SetInt ("UnlockedCarTyreParts" + i, 1);
				PlayerPrefs.SetInt ("UnlockedCarExaustParts" + i, 1);
				PlayerPrefs.SetInt ("UnlockedCarBodyParts" + i, 1);
				PlayerPrefs.SetInt ("UnlockedCarDiskBrakeParts" + i, 1);
				PlayerPrefs.SetInt ("UnlockedCarSuspensionParts" + i, 1);
				PlayerPrefs.SetInt ("NoOfPartsCollectedForCar" + i, 1);
				PlayerPrefs.SetInt ("Car" + i + "Unlocked", 1);
			}
		} else {
			// Only product IDs not listed in allSkus reach this branch.
			GoogleIAB.consumeProduct( purchase.productId ); 	//consume to buy more than 1
		}
	}
	
	
	private void purchaseFailedEvent( string error, int response )
	{
		Debug.Log ("purchaseFailedEvent: " + error + ", response: " + response);
		//reinitializing
		GoogleIAB.queryInventory( allSkus);
	}
	
	private void queryInventoryFailedEvent( string error )
	{		
	}
	
	/// <summary>
	/// Every owned purchase reported here is consumed, so each one comes back through
	/// consumePurchaseSucceededEvent, which grants its reward. Prices are stored in PlayerPrefs
	/// under the product ID itself as the key.
	/// </summary>
	private void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{		
		// Get item prices, this is from PlayMarket 
		storeProducts = skus;

		foreach( GooglePurchase purchase in purchases )
		{
			Debug.Log ("Renlatia found owned Item Warning..###"+purchase.productId);
			GoogleIAB.consumeProduct (purchase.productId);
		}
		// Get product price from fetched info, store them in PlayerPrefs
		foreach( GoogleSkuInfo skuInfo in skus)
		{
			//fecthing price of each item from Googe PlayServices
			PlayerPrefs.SetString (skuInfo.productId, skuInfo.price);
			Debug.Log ("-- Found items prices "+ PlayerPrefs.GetString (skuInfo.productId)+" "+skuInfo.productId);
		}
	}
	/// <summary>
	/// This uses the same product-to-reward mapping as purchaseSucceededEvent, so any change to one
	/// must be made to the other.
	/// </summary>
	private void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{	
		if (purchase.productId == allSkus [0]) {					//no ads bought
			PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
		} else if (purchase.productId == allSkus[1]) {		//buy more more 100K coins
			PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+100000);
		} else if (purchase.productId == allSkus[2]) {		//buy more more 300K coins
			PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+300000);
		} else if (purchase.productId == allSkus[3]) {		//buy more more 800K coins
			PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+800000);
		} else if (purchase.productId == allSkus[4]) {		//buy more more 1 Million coins
			PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+1000000);
		} else if (purchase.productId == allSkus[5]) {		//unlock all levels
			PlayerPrefs.SetInt("UnlockedLevels",36);
		} else if (purchase.productId == allSkus [6]) {					//unlock all Cars
			for(int i=1;i<=12;i++){
				PlayerPrefs.SetInt ("UnlockedCarEngineParts" + i, 1);
				PlayerPrefs.SetInt ("UnlockedCarTyreParts" + i, 1);
				PlayerPrefs.SetInt ("UnlockedCarExaustParts" + i, 1);
				PlayerPrefs.SetInt ("UnlockedCarBodyParts" + i, 1);
				PlayerPrefs.SetInt ("UnlockedCarDiskBrakeParts" + i, 1);
				PlayerPrefs.SetInt ("UnlockedCarSuspensionParts" + i, 1);
				PlayerPrefs.SetInt ("NoOfPartsCollectedForCar" + i, 1);
				PlayerPrefs.SetInt ("Car" + i + "Unlocked", 1);
			}
		} else {
			GoogleIAB.consumeProduct( purchase.productId ); 	//consume to buy more than 1 	
		}
	}
	
	private void consumePurchaseFailedEvent( string error )
	{
		Debug.Log ("consumePurchaseFailedEvent: " + error);
	}
}
