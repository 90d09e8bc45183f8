/*
 * Keeps one persistent billing object that passes store actions to the activity held in
 * GameController.currentActivity. Awake registers the first instance and asks the activity to
 * create the store. callBilling turns an index into a GOODS_ID entry and sends it on.
 * onPurchaseSuccess maps the returned id back to its index, refreshes Global.gold and logs the
 * purchase; for any index above 0 it also clears "add_free" and hides two views.
 */
using UnityEngine;
using System.Collections;
using System;
using Hashtable = System.Collections.Hashtable;

public class BillingManager : MonoBehaviour 
{
	public static BillingManager instance;
	
	// Goods id.
	public static string[] GOODS_ID = {
		"realskate01",
		"realskate02",
		"realskate03",
		"realskate04",
		"realskate05",
		"realskate06"
	};

	// Goods price.
	public static float[] GOODS_PRICE = {
		1.99f,
		4.99f,
		9.99f,
		14.99f,
		49.99f,
		99.99f,
	};

	// Coins add when buy.
	public static int[] COINS_ADD = {
		15,
		41,
		90,
		195,
		510,
		1050
	};
	
	public const int GOODS_COUNT = 6;
	public static int day;
	
	void Awake() 
	{
		// A later copy, such as one from reloading a scene, destroys itself so the first object
		// stays the only one.
		if (instance != null) {
			Destroy(gameObject);
		} else {
			instance = this;
			gameObject.name = this.GetType().ToString();
			DontDestroyOnLoad(this);
			
			createBilling();
		}
	}

	void OnDestroy() 
	{
		// Only the registered object clears the static reference, so destroying a copy leaves it
		// in place.
		if (this == instance) { 
			instance = null;
		}
	}

	public void createBilling() 
	{
		if (GameController.currentActivity != null)
			GameController.currentActivity.Call("createStore");
	}

	public void closeBilling() 
	{
		if (GameController.currentActivity != null)
			GameController.currentActivity.Call("disposeIAP");
	}
	
	public void callBilling(int id) 
	{
		// An index outside 0 to 5 is ignored, so id 6 returns without calling the activity.
		if (id < 0 || id >= GOODS_ID.Length)
			return;
		
		if (GameController.currentActivity != null)
			GameController.currentActivity.Call("callBilling", GOODS_ID[id]);
	}

	public void onPurchaseSuccess(string purchaseSku) 
	{
		// An id matching no entry does nothing, and the break stops after the first match.
		for (int i = 0; i < GOODS_ID.Length; i++) {
			if (purchaseSku.Equals(GOODS_ID[i])) {
				_doAddCoins(i);
				if (Global.firstGame) {
					GameController.currentActivity.Call("flurryLogEvent", "payWhileFirstGame");
				}
				if (i == 0) {
					GameController.currentActivity.Call("flurryLog", "pay", "paySuccess", "1.99");
				} else if (i == 1) {
					GameController.currentActivity.Call("flurryLog", "pay", "paySuccess", "4.99");
				} else if (i == 2) {
					GameController.currentActivity.Call("flurryLog", "pay", "paySuccess", "9.99");
				} else if (i == 3) {
					GameController.currentActivity.Call("flurryLog", "pay", "paySuccess", "19.99");
				} else if (i == 4) {
					GameController.currentActivity.Call("flurryLog", "pay", "paySuccess", "49.99");
				} else if (i == 5) {
					GameController.currentActivity.Call("flurryLog", "pay", "paySuccess", "99.99");
				}
					
				if(i > 0){
					PlayerPrefs.SetInt("add_free",0);
					PlayerPrefs.Save();
					if (GameController.currentActivity != null)
					{
						//隐藏Feature Banner
						GameController.currentActivity.Call("internalHideFeatureView");
						GameController.currentActivity.Call("_internalHideFullScreenSmall");
					}
				}
				
				break;
			}
		}
	}

	/// <summary>
	/// Global.gold is replaced with the activity's getGem result rather than raised by a COINS_ADD
	/// amount.
	/// </summary>
	private void _doAddCoins(int index) {
		if (GameController.currentActivity != null)
				Global.gold = GameController.currentActivity.Call<int>("getGem");
	}
}
