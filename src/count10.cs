/*
 * Runs a 300-second countdown on this object's label that, at zero, multiplies the shared click
 * value by ten for a bonus period. Count ticks each second, saves the click value, then starts the
 * popup slide and a ten-second countdown, both of which restore it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class count10 : MonoBehaviour {
	private Transform pp;
	private UILabel pplbl;
	private int count;
	private UIProgressBar bar10;
	private PopUp popUp = new PopUp();
	private GlobalVariables global;
	public string clicklvl;

	void Start () {
		global = GameObject.FindGameObjectWithTag ("click").GetComponent<GlobalVariables>();
		pp = GameObject.FindGameObjectWithTag ("pp").GetComponent<Transform> ();
		pplbl = GameObject.FindGameObjectWithTag ("pplbl").GetComponent<UILabel> ();
		bar10 = GameObject.FindGameObjectWithTag ("10bar").GetComponent<UIProgressBar> ();
		InvokeRepeating ("Count", 0f, 1f);
	}
	// Update is called once per frame
	void Update () {
	}

	void Count(){
		// While the bonus is active the main countdown pauses and Reverse owns the label.
		if (!global.is10) {
			if (int.Parse(GetComponent<UILabel> ().text) == 0) {
				bar10.value = 0;
				GetComponent<UILabel> ().text = "300";
				// Saved before multiplying so it can be restored later, e.g. "5" becomes "50"
				// during the bonus.
				clicklvl = global.clickValue;
				GameObject.FindGameObjectWithTag ("click").GetComponent<GlobalVariables> ().clickValue = (long.Parse(GameObject.FindGameObjectWithTag ("click").GetComponent<GlobalVariables> ().clickValue) * 10).ToString();
				StartCoroutine (Show ("x10", 10));
				global.is10 = true;
				StartCoroutine (Reverse ());
			} else {
				// One three-hundredth per tick fills the bar over 300 seconds.
				bar10.value += .0033333334f;
				GetComponent<UILabel> ().text = (int.Parse (GetComponent<UILabel> ().text) - 1).ToString ();
			}
		}
	}

	public IEnumerator Show(string text, float time){
		count = 0;
		pplbl.text = text;
		global.showingPopUp = true;
		while (count < 20) {
			// Twenty steps of 0.02 slide the popup 0.4 units left; the later loop moves it back.
			pp.position = new Vector3 (pp.position.x - 0.02f, pp.position.y, pp.position.z);
			count += 1;
			yield return new WaitForSeconds (0f);
		}
		yield return new WaitForSeconds (time);
		count = 0;
		while (count < 20) {
			pp.position = new Vector3 (pp.position.x + 0.02f, pp.position.y, pp.position.z);
			count += 1;
			yield return new WaitForSeconds (0f);
		}
		global.showingPopUp = false;
		// Clearing is10 resumes Count from the "300" Reverse left.
		global.is10 = false;
		global.clickValue = clicklvl;
	}

	IEnumerator Reverse(){
		UILabel label = GetComponent<UILabel> ();
		label.text = "10";
		bar10.value = 1;
		for (int step = 0; step < 10; step++) {
			yield return new WaitForSeconds(1f);
			label.text = (int.Parse (label.text) - 1).ToString ();
			bar10.value -= .1f;
		}
		bar10.value = 0;
		GetComponent<UILabel> ().text = "300";
		global.clickValue = clicklvl;
	}
}
