// Stand-in for the Java side of the Android app, reached through AndroidJavaObject: the activity with its gem
// store, ad, billing and analytics services. Ads never show, the store answers unpaid unless a test approved the
// purchase, and every call that reaches no real service is recorded.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public class AndroidJavaObject {
		internal virtual object Dispatch(string methodName, object[] args) =>
			throw new MissingMethodException("java object", methodName);
		public void Call(string methodName, params object[] args) => Dispatch(methodName, args);
		public T Call<T>(string methodName, params object[] args) => (T)Dispatch(methodName, args);
	}

	public class AndroidJavaClass : AndroidJavaObject {
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public T GetStatic<T>(string fieldName) {
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") return (T)(object)Activity.current;
			throw new MissingFieldException(className, fieldName);
		}
	}

	public class Activity : AndroidJavaObject {
		// host: the app's own storage file for the gem count (null keeps it in memory).
		public static string storage;
		public static Activity current = new Activity();
		// Every call that went to an ad, analytics or market service, as "name arg1 arg2".
		public readonly List<string> calls = new List<string>();
		(string product, int gems)? approved;
		int gems;

		// host: a fresh activity, reading the gem count from storage.
		public static void Start(string storagePath) {
			storage = storagePath;
			current = new Activity();
			if (storage != null && File.Exists(storage)) current.gems = int.Parse(File.ReadAllText(storage));
		}

		// A test's own call: the next purchase goes through for this product and brings these gems.
		public void ApproveNextPurchase(string product, int gemsAdded) => approved = (product, gemsAdded);

		internal override object Dispatch(string methodName, object[] args) {
			switch (methodName) {
			case "getGem": return gems;
			case "setGem":
				gems = (int)args[0];
				if (storage != null) File.WriteAllText(storage, gems.ToString());
				return null;
			case "isAdFree": return false;
			case "internalIsFullScreenSmallShowing": return false;
			case "buy":
			case "callBilling":
				calls.Add(methodName + " " + args[0]);
				if (approved is (string product, int more)) {
					approved = null;
					Dispatch("setGem", new object[] { gems + more });
					Engine.Post(() => Engine.SendMessage("BillingManager", "onPurchaseSuccess", product));
				}
				return null;
			case "_internalGetServeTime":
				calls.Add(methodName);
				Engine.Post(() => Engine.SendMessage("GameController", "onServerTimeRecived", DateTime.Now.DayOfYear.ToString()));
				return null;
			case "createStore":
			case "disposeIAP":
			case "flurryLog":
			case "flurryLogEvent":
			case "internalShowFeatureView":
			case "internalHideFeatureView":
			case "_internalShowFullScreenSmall":
			case "_internalHideFullScreenSmall":
			case "_internalShowFullScreenSmallExit":
			case "internalMoreGames":
			case "internalDirectToMarket":
				calls.Add(methodName + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
				return null;
			}
			return base.Dispatch(methodName, args);
		}
	}
}
