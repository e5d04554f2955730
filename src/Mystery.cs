using UnityEngine;

public class Mystery : MonoBehaviour {
	
	int step;
	
	UILabel score;
	
	// Use this for initialization
	void Start () {
		//If player has already played mystery box
		if(PlayerSaves.GetInt("mystery") == 1){
			
			//If already opened mystery box = true
			//Set the mystery box sprite name to slot
			GetComponent<UISprite>().spriteName = "slot";
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick()
	{
		//if not yet opened mystery box
		if(GetComponent<UISprite>().spriteName == "mystery"){
			//Move the mystery box step 1, transparent black screen infront of current screen
			GameObject.Find("Mystery").transform.position = GameObject.FindGameObjectWithTag("click").transform.position;
		}else{
			//Move the choose screen forward
			GameObject.Find("Choose").transform.position = GameObject.FindGameObjectWithTag("click").transform.position;
		}
	}
}
