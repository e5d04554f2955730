using UnityEngine;

public class Hide : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		// Cancel hides the Mystery panel, and any other button hides itself, both by moving to
		// (40,40,0).
		if(name == "Cancel"){
			GameObject.Find("Mystery").transform.position = new Vector3(40,40,0);
		}else{
			transform.position = new Vector3(40,40,0);
		}
	}
}
