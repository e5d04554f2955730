/*
 * Shared scene state found by the "click" tag; clickValue is numeric text.
 */
using UnityEngine;

public class GlobalVariables : MonoBehaviour {
	
	public string clickValue;
	public bool is10;
	public bool showingPopUp;
	public bool canChest;
		
}
