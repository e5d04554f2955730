using UnityEngine;

/// <summary>
/// Staged purchase where each step costs step times 9,000,000 coins, and step 20 also opens the
/// box.
/// </summary>
public class MysteryBtn : MonoBehaviour {
	
	int step;
	
	UILabel score;
	
	
	// Use this for initialization
	void Start () {
		//If on buying screen
		if(name == "Buy")
		{
			//If not yet updated 1
			if(PlayerSaves.GetBool("hasPlayedUpdate1") == false)
			{
				//Set the mystery step to 1 to open future screen for new variable
				PlayerSaves.SetInt("mysteryStep", 1);
			}
			
			//Get the score label
			score = GameObject.FindGameObjectWithTag("score").GetComponent<UILabel>();
		}
		
		
		//Update the cost label every second
		InvokeRepeating("Set", 1, 1);
		
	}
	
	/// <summary>
	/// Only the object named Buy looks up score, so this path needs that object.
	/// </summary>
	void OnClick()	{
	
		//Get the current step
		step = PlayerSaves.GetInt("mysteryStep");
		
		//If buying screen
		if(name == "Buy"){
		}
		
		//Final step opens the mystery box
		if(step == 20)
		{
		//If player has enough coins
		if(long.Parse(score.text) >= (step*1000000*9))			{
				//Take the price from them
				score.text = (long.Parse(score.text) - (step*1000000*9)).ToString();

				//Increase the mysteryStep variable by one
				PlayerSaves.SetInt("mysteryStep", step+1);

				//Update the player saves score value with current score text
				PlayerSaves.SetString("score", score.text);
					
				//Since now it is open, change the mystery boxes down infront as an opened mystery box
				PlayerSaves.SetInt("mystery", 1);
				// Shows the box as opened at once, and Mystery.Start restores this from the saved
				// value on later runs.
				GameObject.FindGameObjectWithTag("mystery").GetComponent<UISprite>().spriteName = "slot";
				}else{
					//If player doesn't have enough money
					EtceteraAndroid.showToast("Not enough coins", false);
					Hide();
				}
		}else{
			//If player has enough coins
			if(long.Parse(score.text) >= (step*1000000*9))			{
				//Take the price from them
				score.text = (long.Parse(score.text) - (step*1000000*9)).ToString();

				//Increase the mysteryStep variable by one
				PlayerSaves.SetInt("mysteryStep", step+1);

				//Update the player saves score value with current score text
				PlayerSaves.SetString("score", score.text);
				}else{
					//If player doesn't have enough money
					EtceteraAndroid.showToast("Not enough coins", false);
					Hide();
				}
			}
	}
	
	/// <summary>
	/// After a refused purchase, moves this object to (30,30,0).
	/// </summary>
	void Hide()		{
			//Move the choose menu back if player doesn't have enough money
			transform.position = new Vector3(30,30,0);
	}
	
	/// <summary>
	/// The cost is computed in int, so step 3 shows 27000000, and from step 239 the product
	/// overflows int.
	/// </summary>
	void Set()
	{
		//Set the cost label to coin worth of the saved mysteryStep * 9000000
		GameObject.Find("cost").GetComponent<UILabel>().text = (PlayerSaves.GetInt("mysteryStep")*1000000*9).ToString();	
	}

}
