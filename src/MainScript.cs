using UnityEngine;
using System.Collections;

/// <summary>
/// Loads the saved score and per-second rate into labels and drives passive income. The labels hold
/// the running values, and saves are refreshed from them.
/// </summary>
public class MainScript : MonoBehaviour {
	
	UILabel scorelbl;
	UILabel pslbl;
	
	GlobalVariables global;
	
	long score;
	long ps;
	
	float time = 1;
	
	// Use this for initialization
	void Start () {
		//Get the global variables, then load the saved click value into them
		global = GameObject.FindGameObjectWithTag("click").GetComponent<GlobalVariables>();
		
		//If not played yet
		if(PlayerSaves.GetBool("hasPlayed") == false)
		{
			//Set clickValue as 1
			//Set Persecond as 1
			//Set Score as 0
			PlayerSaves.SetString("clickValue", "1");
			// Values are stored as strings that every reader parses with long.Parse, so they must
			// stay decimal integers.
			PlayerSaves.SetString("ps", "1");
			PlayerSaves.SetString("score", "0");
			
			//Run "Set" 15 seconds later to mark the game as played
			Invoke("Set", 15);
		}
		
		//Load the clickValue
		global.clickValue = PlayerSaves.GetString("clickValue");
		GameObject.FindGameObjectWithTag("click").GetComponent<GlobalVariables>().clickValue = PlayerSaves.GetString("clickValue");
		
		
		//Find scorelbl game object and set the score and pslbl to PlayerSaves score and persecond
		scorelbl = GameObject.FindGameObjectWithTag("score").GetComponent<UILabel>();
		pslbl = GameObject.FindGameObjectWithTag("ps").GetComponent<UILabel>();
		
		scorelbl.text = PlayerSaves.GetString("score");
		pslbl.text = PlayerSaves.GetString("ps");
		
		//Start the score per sec addition
		StartCoroutine(PerSec());

		
		//Start the save score per sec. coin loop
		InvokeRepeating("SaveCoins", 30, 30);
		
		IABAndroid.init("YOUR_GOOGLE_PLAY_LICENSE_KEY");
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	/// <summary>
	/// Passive income loop. With ps 4 it adds 1 every 0.25 s, which is 4 per second. With ps 250 it
	/// adds 10 every 0.04 s, which is 250 per second.
	/// </summary>
	IEnumerator PerSec() {
		while(true)
		{
			
			//Set score and ps to labels in Long (int64) format
			score = long.Parse(scorelbl.text);
			ps = long.Parse(pslbl.text);
			
			//If has any score per second
			if(ps > 0)
			{
				//If below 100, do it normally
				if(ps < 100)
				{
					// ps is above 0 here, so there is no division by zero. When ps is 0 or less,
					// time keeps its last value and the score is unchanged.
					time = 1f/ps;
					score += 1;
				}else{
					//If 100 or above, add a 25th of ps every 0.04 seconds
					time = 0.04f;
					// Integer division drops the remainder, so ps 110 adds 4 per step, which is
					// 100 per second rather than 110.
					ps = ps/25;
					score += ps;
				}
			}
			
			//Set the text of score label to the score;
			scorelbl.text = score.ToString();
			
			//Wait for "time" value, if above doesn't set it
			yield return new WaitForSeconds(time);
		}
	}
	

	/// <summary>
	/// Runs every 30 seconds after a 30 second delay. It reports both labels to the leaderboards
	/// and saves them.
	/// </summary>
	void SaveCoins()
	{
		//Set Leader board
		Social.ReportScore(long.Parse(pslbl.text), "YOUR_PER_SECOND_LEADERBOARD_ID", (bool success) => {});
		Social.ReportScore(long.Parse(scorelbl.text), "YOUR_SCORE_LEADERBOARD_ID", (bool success) => {});

		//Save the score lbl and ps label to player saves
		PlayerSaves.SetString("ps", pslbl.text);
		PlayerSaves.SetString("score", scorelbl.text);
	}
	
	void SetScore()
	{			
	}
	
	public static void PerformPurchase(string sku) {
        	IABAndroid.testPurchaseProduct();
   	}
	
	private void purchaseSucceededEvent(OnePF.Purchase purchase)
	{
		Debug.Log(purchase.ToString());
		
		// This compares the purchase's ToString text exactly, so each branch depends on that
		// format.
		if(purchase.ToString() == "SKU:removeads;")
		{
			//Remove ads
			PlayerSaves.SetBool("adfree", true);
			Debug.Log("Ads removed!");
		}
		
		if(purchase.ToString() == "SKU:doublecoin;")
		{
			// Adding the score to itself doubles it, so 1500 becomes 3000.
			scorelbl.text = (long.Parse(scorelbl.text) + long.Parse(scorelbl.text)).ToString();
		}
		
		if(purchase.ToString() == "SKU:doubleearning;")
		{
			pslbl.text = (long.Parse(pslbl.text) + long.Parse(pslbl.text)).ToString();
		}
		
		if(purchase.ToString() == "SKU:coinblast;")
		{
			scorelbl.text = (long.Parse(scorelbl.text) + 1000000).ToString();
		}
	}
	
	/// <summary>
	/// Runs 15 seconds after a first start, and until then StoreItem and ClickValue keep seeding
	/// saves from their labels.
	/// </summary>
	void Set()
	{
		//Mark the game as played
		PlayerSaves.SetBool("hasPlayed", true);
	}	
	void AndroidPurchaseSucceeded(string sku)
	{
		scorelbl.text = sku;
	}
}
