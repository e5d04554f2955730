using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class Leaderboard : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Activate makes Google Play Games the Social platform, so it must come before
		// Authenticate and ShowLeaderboardUI.
		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) => {	});
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		Social.ShowLeaderboardUI();
	}
}
