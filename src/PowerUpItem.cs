/*
 * Buys the in-app product named like this object on click and applies its reward on success:
 * removeads saves the adfree flag, doublecoin doubles the score label, doubleearning doubles the
 * per-second label and coinblast adds 1000000 coins.
 */
using UnityEngine;

public class PowerUpItem : MonoBehaviour {

	UILabel scorelbl;
	UILabel pslbl;

	// Use this for initialization
	void Start () {
		
		scorelbl = GameObject.FindGameObjectWithTag("score").GetComponent<UILabel>();
		pslbl = GameObject.FindGameObjectWithTag("ps").GetComponent<UILabel>();

		IABAndroid.init("YOUR_GOOGLE_PLAY_LICENSE_KEY");
		IABAndroidManager.billingSupportedEvent += AndroidBillingLive;
		IABAndroidManager.purchaseSucceededEvent += AndroidPurchaseSucceeded;
		IABAndroidManager.purchaseFailedEvent += AndroidPurchaseFailed;
		IABAndroidManager.purchaseCancelledEvent += AndroidPurchaseCancelled;

	}
	
	void OnClick()
	{	
		IABAndroid.purchaseProduct(name);
	}

	void AndroidBillingLive(bool live)
	{
		
	}
	
	void AndroidPurchaseSucceeded(string ID)
	{
		// Every instance subscribes to the same static event, so this check makes only the button
		// matching the purchased ID apply the reward.
		if(ID != name) return;
		if(ID == "removeads")
		{
			PlayerSaves.SetBool("adfree", true);
		}
		if(ID == "doublecoin")
		{
			scorelbl.text = (long.Parse(scorelbl.text) + long.Parse(scorelbl.text)).ToString();
		}
		if(ID == "doubleearning")
		{
			pslbl.text = (long.Parse(pslbl.text) + long.Parse(pslbl.text)).ToString();
		}
		if(ID == "coinblast")
		{
			scorelbl.text = (long.Parse(scorelbl.text) + 1000000).ToString();
		}
	}
	
	void AndroidPurchaseCancelled(string PC)
	{
	
	}
	
	void AndroidPurchaseFailed(string PF)
	{
	}
}
