// Does the engine's part for the game in src/: builds the scene that its scripts look up, starts it, then reads
// commands from standard input: "click NAME" taps an object, "wait SECONDS" runs game time, "show" prints the scene.
using System;
using UnityEngine;

Scene.Build();
string line;
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Trim().Split(' ', 2);
	if (words[0] == "click") {
		GameObject.Find(words[1])?.SendMessage("OnClick");
	} else if (words[0] == "wait") {
		Engine.Run(float.Parse(words[1]));
	} else if (words[0] == "show") {
		Scene.Show();
	}
}

public static class Scene {
	// A new scene on the saves that PlayerPrefs holds, started.
	public static void Build() {
		Engine.Reset();
		GameObject point = new GameObject("Point", null, true);
		point.AddComponent<UILabel>();
		point.AddComponent<MovePoint>();
		GameObject cash = new GameObject("Cash", null, true);
		cash.AddComponent<cashScript>().points = point;

		GameObject coin = Add("Coin", "click");
		coin.AddComponent<GlobalVariables>();
		Clicker clicker = coin.AddComponent<Clicker>();
		clicker.points = point;
		clicker.cash = cash;
		Add("Main").AddComponent<MainScript>();
		Add("score", "score").AddComponent<UILabel>().text = "0";
		Add("ps", "ps").AddComponent<UILabel>().text = "0";
		Add("PopUp", "pp", null, new Vector3(1, 0, 0)).AddComponent<PopUp>();
		Add("pplbl", "pplbl").AddComponent<UILabel>();
		Add("particle", "particle").AddComponent<ParticleSystem>();
		Add("pParticle", "pParticle").AddComponent<ParticleSystem>();
		Add("cashrain", "cashrain").AddComponent<UIProgressBar>();
		Add("10bar", "10bar").AddComponent<UIProgressBar>();
		GameObject timer = Add("timer");
		timer.AddComponent<UILabel>().text = "300";
		timer.AddComponent<count10>();
		GameObject box = Add("Box", "mystery");
		box.AddComponent<UISprite>().spriteName = "mystery";
		box.AddComponent<Mystery>();
		GameObject mystery = Add("Mystery", null, null, new Vector3(40, 40, 0));
		Add("Buy", null, mystery).AddComponent<MysteryBtn>();
		Add("Cancel", null, mystery).AddComponent<Hide>();
		Add("cost", null, mystery).AddComponent<UILabel>();
		Add("Choose", null, null, new Vector3(40, 40, 0)).AddComponent<Hide>();
		Add("Leaderboard").AddComponent<Leaderboard>();
		Item<StoreItem>("Item1", "100", "0", "1").storeItemID = "1";
		Item<StoreItem>("Item16", "10000", "0", "50").storeItemID = "16";
		Item<StoreItem>("Item17", "20000", "0", "100").storeItemID = "17";
		Item<ClickValue>("ClickItem", "100", "1", "2");
		foreach (string powerUp in new[] { "removeads", "doublecoin", "doubleearning", "coinblast" }) {
			Add(powerUp).AddComponent<PowerUpItem>();
		}
		Engine.Run(0);
	}

	static GameObject Add(string name, string tag = null, GameObject parent = null, Vector3? position = null) {
		GameObject gameObject = new GameObject(name, parent?.transform);
		gameObject.tag = tag;
		if (position != null) {
			gameObject.transform.position = position.Value;
		}
		return gameObject;
	}

	// An item with its price, level and worth labels.
	static T Item<T>(string name, string price, string level, string worth) where T : MonoBehaviour, new() {
		GameObject item = Add(name);
		Add("storeItemPrice", null, item).AddComponent<UILabel>().text = price;
		Add("storeItemLV", null, item).AddComponent<UILabel>().text = level;
		Add("storeItemWorth", null, item).AddComponent<UILabel>().text = worth;
		return item.AddComponent<T>();
	}

	// A line for each scene object: its path, its position, and its label's text, bar's value or sprite's name.
	public static void Show() {
		foreach (GameObject gameObject in Engine.scene) {
			string path = gameObject.name;
			for (Transform parent = gameObject.transform.parent; parent != null; parent = parent.parent) {
				path = parent.name + "/" + path;
			}
			string shown = gameObject.GetComponent<UILabel>()?.text ?? gameObject.GetComponent<UIProgressBar>()?.value.ToString()
				?? gameObject.GetComponent<UISprite>()?.spriteName;
			Console.WriteLine(path + " " + gameObject.transform.position + (shown == null ? "" : " " + shown));
		}
	}
}
