using UnityEngine;

/// <summary>
/// An item that adds storeItemWorth to the per-second rate, with its price and level saved per
/// storeItemID.
/// </summary>
public class StoreItem : MonoBehaviour {

	public string storeItemID;
	
	UILabel storeItemPrice; 
	UILabel storeItemLV;
	UILabel storeItemWorth;
	UILabel scoreLbl;
	UILabel psLbl;
	
	// Use this for initialization
	void Start () 
	{
		psLbl = GameObject.FindGameObjectWithTag("ps").GetComponent<UILabel>();
		scoreLbl = GameObject.FindGameObjectWithTag("score").GetComponent<UILabel>();
		
		//Find game objects, get labels for storeItemPrice, storeItemLV and storeItemWorth
		storeItemPrice = transform.FindChild("storeItemPrice").GetComponent<UILabel>();
		storeItemLV = transform.FindChild("storeItemLV").GetComponent<UILabel>();
		storeItemWorth = transform.FindChild("storeItemWorth").GetComponent<UILabel>();
		
		//Only run this on the first 15 items
		if(int.Parse(storeItemID) <= 15)
		{
		if (PlayerSaves.GetBool("hasPlayed") == false)
		{
			//If not played yet, save storeItemPrice.text and storeItemLV.text as playersaves labels
			PlayerSaves.SetString("storeItemPrice"+storeItemID, storeItemPrice.text);
			PlayerSaves.SetString("storeItemLV"+storeItemID, storeItemLV.text);
		}else{	
			//If already played, set the text of storeItemPrice and storeItemLV to text saved in playersaves
			storeItemPrice.text = PlayerSaves.GetString("storeItemPrice"+storeItemID);
			storeItemLV.text = PlayerSaves.GetString("storeItemLV"+storeItemID);
		}
		}
		
		//Add icons after 15 to have this run as a bool of hasPlayedUpdate1
		if(int.Parse(storeItemID) >= 16)
		{	
		if (PlayerSaves.GetBool("hasPlayedUpdate1") == false)
		{
			//If not played yet, save storeItemPrice.text and storeItemLV.text as playersaves labels
			PlayerSaves.SetString("storeItemPrice"+storeItemID, storeItemPrice.text);
			PlayerSaves.SetString("storeItemLV"+storeItemID, storeItemLV.text);
			//Mark the update as played once every item has started, so each item saves its own labels first
			Invoke("SetPlayedUpdate1", 0);
		}else{	
			//If already played, set the text of storeItemPrice and storeItemLV to text saved in playersaves
			storeItemPrice.text = PlayerSaves.GetString("storeItemPrice"+storeItemID);
			storeItemLV.text = PlayerSaves.GetString("storeItemLV"+storeItemID);
		}
		}
	}
	
	/// <summary>
	/// Example: with price 1000 the player pays 1000, the next price is 1300, the level rises by
	/// one and ps grows by the worth. The worth is never saved and always comes from the scene
	/// label.
	/// </summary>
	void OnClick()
	{
		//If the scoreLbl is over or equal to storeItemPrice.text (so player can afford the item)
		if(long.Parse(scoreLbl.text) >= long.Parse(storeItemPrice.text))
		{
			//Take the price away from the player score
			scoreLbl.text = (long.Parse(scoreLbl.text) - long.Parse(storeItemPrice.text)).ToString();
			
			//Increase item price by 30 % compared to the current storeitemprice
			storeItemPrice.text = (long.Parse(storeItemPrice.text) + Percent(long.Parse(storeItemPrice.text), 30)).ToString();
			
			//Add one to storeItemLV label
			storeItemLV.text = (int.Parse(storeItemLV.text) + 1).ToString();
			
			//Increase ps by the worth of an item. So the ps label will include (*Number of items*storeItemWorth) value
			psLbl.text = (long.Parse(psLbl.text) + long.Parse(storeItemWorth.text)).ToString();
			
			//Save the storeItemPrice.text, storeItemLV.text and ps label
			PlayerSaves.SetString("storeItemPrice"+storeItemID, storeItemPrice.text);
			PlayerSaves.SetString("storeItemLV"+storeItemID, storeItemLV.text);
			PlayerSaves.SetString("ps", psLbl.text);
			PlayerSaves.SetString("score", scoreLbl.text);

		}else{
		}
	}
	
	long Percent(long full, long percent)
	{
		// Multiplying before dividing keeps precision, so Percent(15, 30) is 4 and a price of 15
		// becomes 19. A price of 3 or less gets 0 added and never rises.
		return (long.Parse(((full*percent)/100).ToString()));
	}
	
	/// <summary>
	/// Invoked with zero delay, so it runs on a later frame, after this frame's Start calls.
	/// </summary>
	void SetPlayedUpdate1()
	{
		PlayerSaves.SetBool("hasPlayedUpdate1", true);
	}
}
