/*
 * Turns each click into score: it spawns the points prefab, adds the shared clickValue to the
 * score label, emits one particle and nudges the cash bar up by 0.001. When the bar reads exactly
 * 1 it is reset and LetItRain drops five cash prefabs a second apart, while Show slides a popup
 * out and back with GlobalVariables.showingPopUp held true. Score is kept only as label text and
 * parsed as a long on each change.
 */
using UnityEngine;
using System.Collections;

public class Clicker : MonoBehaviour {
	
	public GameObject points;
	public GameObject cash;
	UILabel score;
	UILabel scoreLbl;
	
	ParticleSystem p;
	ParticleSystem pp;
	int count;
	
	//Variables
	UIProgressBar cashBar;
	
	//Popup
	Transform pp2;
	UILabel pplbl;
	int count2;
	
	GlobalVariables global;

	// Use this for initialization
	void Start () {
		pp2 = GameObject.FindGameObjectWithTag("pp").GetComponent<Transform>();
		pplbl = GameObject.FindGameObjectWithTag("pplbl").GetComponent<UILabel>();
		
		global = GameObject.FindGameObjectWithTag("click").GetComponent<GlobalVariables>();
		
		//Get labels
		score = GameObject.FindGameObjectWithTag("score").GetComponent<UILabel>();

		//Get particle systems
		p = GameObject.FindGameObjectWithTag("particle").GetComponent<ParticleSystem>();
		pp = GameObject.FindGameObjectWithTag("pParticle").GetComponent<ParticleSystem>();
		
		//Get progress bars
		cashBar = GameObject.FindGameObjectWithTag("cashrain").GetComponent<UIProgressBar>();
	}
	
	// Update is called once per frame
	void Update () {
	}
		
	void OnClick() {
		//Add the points on all the clicks
		NGUITools.AddChild(gameObject, points);
		
		// Adds the click value to the label text as longs, e.g. score "120" with clickValue "4"
		// becomes "124".
		score.text =  (long.Parse(score.text) + long.Parse(GameObject.FindGameObjectWithTag("click").GetComponent<GlobalVariables>().clickValue)).ToString();
		
		p.Emit(1);
		
		cashBar.value+=0.001f;
		if(cashBar.value == 1)
		{
			cashBar.value = 0;
			// Resetting first lets the bar start refilling while the rain coroutine runs.
			StartCoroutine("LetItRain");
		}
	} 
	
	IEnumerator LetItRain() {
		
		//Show the message
		StartCoroutine(Show((long.Parse(global.clickValue)*20).ToString(), 5));
		
		//Start the Let-it-rain sequence!
		NGUITools.AddChild(gameObject, cash);
		yield return new WaitForSeconds(1);
		NGUITools.AddChild(gameObject, cash);
		yield return new WaitForSeconds(1);
		NGUITools.AddChild(gameObject, cash);
		yield return new WaitForSeconds(1);
		NGUITools.AddChild(gameObject, cash);
		yield return new WaitForSeconds(1);
		NGUITools.AddChild(gameObject, cash);
		yield return new WaitForSeconds(1);
	}
	
	/// <summary>
	/// Slides pp2 left 20 steps of 0.02 (0.4 units), about one frame apart, holds for time seconds,
	/// then slides it 0.4 back so it ends where it started.
	/// </summary>
	public IEnumerator Show(string text, float time) {
		count2 = 0;
		
		//Set the text of the label to text input
		pplbl.text = text;
		
		global.showingPopUp = true;
		
		while(count2 < 20)
		{
			pp2.position = new Vector3(pp2.position.x-0.02f,pp2.position.y, pp2.position.z);
			count2++;
			yield return new WaitForSeconds(0);
		}
		yield return new WaitForSeconds(time);

		count2 = 0;
		while(count2 < 20)
		{
			pp2.position = new Vector3(pp2.position.x+0.02f,pp2.position.y, pp2.position.z);
			count2++;
			yield return new WaitForSeconds(0);
		}
		
		global.showingPopUp = false;
	}
	
}
