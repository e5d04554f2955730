// Stand-in for Prime31's Android plug-ins. Billing is a service that is not rebuilt: every purchase answers unpaid
// (purchaseFailedEvent) and buys nothing; only a test's own call may set answerPaid. A toast is printed.
using System;
using UnityEngine;

public static class IABAndroid {
	public static bool answerPaid;

	public static void init(string publicKey) {
	}

	public static void purchaseProduct(string sku) {
		if (answerPaid) {
			IABAndroidManager.purchaseSucceededEvent?.Invoke(sku);
		} else {
			IABAndroidManager.purchaseFailedEvent?.Invoke(sku);
		}
	}

	public static void testPurchaseProduct() {
		purchaseProduct("android.test.purchased");
	}
}

public static class IABAndroidManager {
	public static Action<bool> billingSupportedEvent;
	public static Action<string> purchaseSucceededEvent;
	public static Action<string> purchaseFailedEvent;
	public static Action<string> purchaseCancelledEvent;
}

public static class EtceteraAndroid {
	public static void showToast(string text, bool useShortDuration) {
		Debug.Log("Toast: " + text);
	}
}
