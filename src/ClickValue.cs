using UnityEngine;

/// <summary>
/// Upgrade that raises the coins per tap. Its price, level and worth live in child labels and are
/// mirrored in saves under the clickItem keys.
/// </summary>
public class ClickValue : MonoBehaviour {

	UILabel storeItemPrice; 
	UILabel storeItemLV;
	UILabel storeItemWorth;
	UILabel scoreLbl;
	
	GlobalVariables global;
	
	// Use this for initialization
	void Start () {
		scoreLbl = GameObject.FindGameObjectWithTag("score").GetComponent<UILabel>();
		
		global = GameObject.FindGameObjectWithTag("click").GetComponent<GlobalVariables>();
		
		//Find game objects, get labels for storeItemPrice, storeItemLV and storeItemWorth
		storeItemPrice = transform.FindChild("storeItemPrice").GetComponent<UILabel>();
		storeItemLV = transform.FindChild("storeItemLV").GetComponent<UILabel>();
		storeItemWorth = transform.FindChild("storeItemWorth").GetComponent<UILabel>();
		
		
		
		// On a first run the scene label values become the saved start values. Later runs load the
		// labels from saves, so scene edits count only before hasPlayed is set.
		if (PlayerSaves.GetBool("hasPlayed") == false)
		{
			//If not played yet, save storeItemPrice.text, storeItemLV.text and storeItemWorth.text as clickItem stuffs
			PlayerSaves.SetString("clickItemPrice", storeItemPrice.text);
			PlayerSaves.SetString("clickItemLV", storeItemLV.text);
			PlayerSaves.SetString("clickItemWorth", storeItemWorth.text);
		}else{	
			//If already played, set the text of storeItemPrice, storeItemLV and storeItemWorth to text saved in clickItem stuffs
			storeItemPrice.text = PlayerSaves.GetString("clickItemPrice");
			storeItemLV.text = PlayerSaves.GetString("clickItemLV");
			storeItemWorth.text = PlayerSaves.GetString("clickItemWorth");
		}	
	}
	
	// Update is called once per frame
	void Update () {}
	
	/// <summary>
	/// The current worth becomes the click value before the next price is set. With price 100 and
	/// worth 2: clickValue 2, new price 500, new worth 4.
	/// </summary>
	void OnClick()
	{
		//If clicked while player has more than price of item
		if(long.Parse(scoreLbl.text) >= long.Parse(storeItemPrice.text))
		{
			//Set ClickValue of GlobalVariables to clickItem storeItemWorth.text
			global.clickValue = storeItemWorth.text;
			
			//Save storeItemWorth.text into clickValue
			PlayerSaves.SetString("clickValue", global.clickValue);
			
			//Take the price away from the player score
			scoreLbl.text = (long.Parse(scoreLbl.text) - long.Parse(storeItemPrice.text)).ToString();
			
			//Multiply item price by 5
			storeItemPrice.text = (long.Parse(storeItemPrice.text)*5).ToString();
			
			//Add one to storeItemLV label
			storeItemLV.text = (long.Parse(storeItemLV.text) + 1).ToString();
			
			//Double storeItemWorth
			storeItemWorth.text = (long.Parse(storeItemWorth.text) * 2).ToString();
			
			//Save the storeItemPrice.text, storeItemLV.text and storeItemWorth.text labels into clickItem saves
			PlayerSaves.SetString("clickItemPrice", storeItemPrice.text);
			PlayerSaves.SetString("clickItemLV", storeItemLV.text);
			PlayerSaves.SetString("clickItemWorth", storeItemWorth.text);
			//Save the score label into score saves
			PlayerSaves.SetString("score", scoreLbl.text);
			
		}
	}
	
	long Percent(long full, long percent)
	{
		// Dividing before multiplying loses the remainder of full/100, so Percent(250, 30) gives
		// 60.
		return (long.Parse(((full/100)*percent).ToString()));
	}

}
