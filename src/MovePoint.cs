using UnityEngine;
using System.Collections;

public class MovePoint : MonoBehaviour {
	
	bool canMove;
	float count = 0.003f;
	Vector3 startPos;
	Random rnd = new Random();
	
	// Use this for initialization
	void Start () {
		
		// startPos keeps its default of zero, so x becomes a random value from -0.2 to 0.2.
		transform.position = new Vector3(startPos.x+Random.Range(-0.2f,0.2f),transform.position.y, transform.position.z);
		
		GetComponent<UILabel>().text = "+"+GameObject.FindGameObjectWithTag("click").GetComponent<GlobalVariables>().clickValue;
	
		StartCoroutine("Move");
		
		Invoke("Destroy", 0.7f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void MoveMe()
	{		
	}
	
	
	IEnumerator Move() {
		
		Debug.Log("Moving initialize: "+name);
		while(true)
		{		
			//Move it up, add time to the counter and wait 0 seconds
			//Increase the absolute up value
			transform.position = new Vector3(transform.position.x, transform.position.y+count, transform.position.z);
			// Speed grows by a twelfth each frame (0.003, 0.00325, 0.00352), so the label speeds
			// up until it is removed after 0.7 s.
			count += count/12;
			yield return new WaitForSeconds(0);
		}
	}
	
	void Destroy()
	{
		Destroy(gameObject);
	}
}
