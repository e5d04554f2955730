using UnityEngine;
using System.Collections;

/// <summary>
/// A falling coin that starts 3 units up with an x offset of up to 0.4. It falls 0.025 units per
/// frame and is removed after 5 seconds unless tapped.
/// </summary>
public class cashScript : MonoBehaviour {

	
	Transform pp;
	UILabel pplbl;
	int count;
	
	UILabel scorelbl;
	
	public GameObject points;
	
	GlobalVariables global;
	
	
	// Use this for initialization
	void Start () {
		//Set displays
		pp = GameObject.FindGameObjectWithTag("pp").GetComponent<Transform>();
		pplbl = GameObject.FindGameObjectWithTag("pplbl").GetComponent<UILabel>();
		
		global = GameObject.FindGameObjectWithTag("click").GetComponent<GlobalVariables>();
		
		//Set the main score
		scorelbl = GameObject.FindGameObjectWithTag("score").GetComponent<UILabel>();

		//Set a random transform on one-direction within -0.4 to 0.4
		transform.position = new Vector3(transform.position.x+Random.Range(0.4f,-0.4f), transform.position.y+3, transform.position.z);
		
		//Start moving it down the whole time
		StartCoroutine("Move");
		
		//Destroy it later
		Invoke("Destroy", 5);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator Move()
	{
		while(true)
		{
			//Send it down by 0.025f in Y axis
			transform.position = new Vector3(transform.position.x, transform.position.y-0.025f, transform.position.z);
			// Fall speed follows frame rate, so 60 fps gives 1.5 units per second.
			yield return new WaitForSeconds(0);
		}
	}
	
	
	/// <summary>
	/// A tap pays 20 times the click value, so click value 5 pays 100. The bonus label goes on the
	/// parent because this object is destroyed right after.
	/// </summary>
	void OnClick()
	{
		Debug.Log("Clicked!");
		
		//Add the points on all the clicks
		NGUITools.AddChild(transform.parent.gameObject, points);
		
		//Add the coins on all the clicks
		scorelbl.text = (long.Parse(scorelbl.text) + (long.Parse(global.clickValue)*20)).ToString();
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Named so that Invoke can call it by string, and it destroys this game object.
	/// </summary>
	void Destroy()
	{
		Destroy(gameObject);
	}
}
