/*
 * ShowPopUp stores the text and step delay, then Show sets the tagged label and moves this object
 * 100 units left per step for 100 steps.
 */
using UnityEngine;
using System.Collections;

public class PopUp : MonoBehaviour {

	UILabel pplbl;
	int count;
	
	/// <summary>
	/// Static, so these values are shared by every PopUp.
	/// </summary>
	static string pptext;
	static float pptime;

	// Use this for initialization
	void Start () {
		pplbl = GameObject.FindGameObjectWithTag("pplbl").GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ShowPopUp(string text, float time)
	{
		pptext = text;
		pptime = time;
		
		StartCoroutine("Show");
	}
	
	IEnumerator Show()
	{
		pplbl.text = pptext;
		count = 0;
		while(count < 100)
		{
			transform.position = new Vector3(transform.position.x-100, transform.position.y, transform.position.z);
			count++;
			yield return new WaitForSeconds(pptime);
		}
	}
}
