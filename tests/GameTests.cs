using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTests {
	protected static void NewScene() {
		// Scene.Build resets the engine but not the saves, so without this a test would start from
		// whatever an earlier test left in PlayerPrefs.txt.
		PlayerPrefs.DeleteAll();
		Scene.Build();
	}

	// A saved game that has been played, with a score and a mystery step.
	protected static void SavedGame(string score, int mysteryStep) {
		// The saves must be written before Build, because Build starts the scripts that read them.
		PlayerPrefs.DeleteAll();
		PlayerSaves.SetBool("hasPlayed", true);
		PlayerSaves.SetBool("hasPlayedUpdate1", true);
		PlayerSaves.SetString("score", score);
		PlayerSaves.SetString("ps", "1");
		PlayerSaves.SetString("clickValue", "1");
		PlayerSaves.SetInt("mysteryStep", mysteryStep);
		Scene.Build();
	}

	/// <summary>
	/// Unlike the host's "click" command, this has no null check: a name that is not in the scene
	/// makes the test throw.
	/// </summary>
	protected static void Click(string name) => GameObject.Find(name).SendMessage("OnClick");

	protected static UILabel Label(string name) => GameObject.Find(name).GetComponent<UILabel>();

	/// <summary>
	/// Only one level of path: "Item1/storeItemPrice" finds Item1 anywhere in the scene, then its
	/// direct child storeItemPrice through FindChild; any third name is ignored.
	/// </summary>
	protected static string Text(string path) {
		string[] names = path.Split('/');
		return names.Length == 1 ? Label(path).text : GameObject.Find(names[0]).transform.FindChild(names[1]).GetComponent<UILabel>().text;
	}

	/// <summary>
	/// Throws if the score label does not hold a whole number.
	/// </summary>
	protected static long Score() => long.Parse(Text("score"));

	protected static string ClickValue() => GameObject.Find("Coin").GetComponent<GlobalVariables>().clickValue;

	protected static Vector3 Position(string name) => GameObject.Find(name).transform.position;

	protected static float Bar(string name) => GameObject.Find(name).GetComponent<UIProgressBar>().value;

	/// <summary>
	/// Debug.Log writes to Console.Out, so toasts and leaderboard lines land in the writer; finally
	/// puts the console back even if the action throws.
	/// </summary>
	protected static string Output(Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}
}

public class CoinTests : SceneTests {
	[Fact]
	public void NewGameStartsFromTheFirstLabelsAndIsMarkedPlayedAfter15Seconds() {
		NewScene();
		Assert.Equal("0", PlayerSaves.GetString("score"));
		// The first per-second tick runs as the scene starts.
		Assert.Equal("1", Text("score"));
		Assert.Equal("1", Text("ps"));
		Assert.Equal("1", ClickValue());
		Assert.Equal("100", PlayerSaves.GetString("storeItemPrice1"));
		Assert.Equal("10000", PlayerSaves.GetString("storeItemPrice16"));
		Assert.Equal("20000", PlayerSaves.GetString("storeItemPrice17"));
		Assert.Equal("20000", Text("Item17/storeItemPrice"));
		Assert.Equal("2", PlayerSaves.GetString("clickItemWorth"));
		// Run(14.9f) is 745 frames of 0.02 s and Run(0.1f) is 5 more, so the save flag flips on
		// exactly the 750th frame, at 15 s.
		Engine.Run(14.9f);
		Assert.False(PlayerSaves.GetBool("hasPlayed"));
		Engine.Run(0.1f);
		Assert.True(PlayerSaves.GetBool("hasPlayed"));
	}

	[Fact]
	public void TapAddsTheClickValueAndShowsAPointForAWhile() {
		NewScene();
		long score = Score();
		Click("Coin");
		Assert.Equal(score + 1, Score());
		Assert.Equal(0.001f, Bar("cashrain"));
		// One frame; "Point" is a prefab outside the scene, so Find returns the copy that the tap
		// made, and its removal is what the null check sees.
		Engine.Run(0.02f);
		Assert.Equal("+1", Label("Point").text);
		Engine.Run(0.7f);
		Assert.Null(GameObject.Find("Point"));
	}

	[Fact]
	public void IncomeAddsOneASecond() {
		NewScene();
		long score = Score();
		Engine.Run(3);
		Assert.Equal(score + 3, Score());
	}

	[Fact]
	public void FullCashBarRainsCoinsWorthTwentyTaps() {
		NewScene();
		// 0.001f added 1000 times stays just under 1 in float: the 1001st tap fills the bar.
		for (int tap = 0; tap < 1001; tap++) {
			Click("Coin");
		}
		Assert.Equal(0, Bar("cashrain"));
		Assert.Equal("20", Text("pplbl"));
		// The Cash prefab is not in the scene, so this finds a copy.
		Assert.NotNull(GameObject.Find("Cash"));
		Engine.Run(0.4f);
		Assert.Equal(0.6f, Position("PopUp").x, 3);
		Engine.Run(4.1f);
		Assert.Equal(5, Engine.scene.FindAll(o => o.name == "Cash").Count);
		float height = Position("Cash").y;
		Engine.Run(0.1f);
		Assert.True(Position("Cash").y < height);

		long score = Score();
		// Tapping one Cash copy removes that copy only: five become four.
		Click("Cash");
		Assert.Equal(score + 20, Score());
		Assert.Equal(4, Engine.scene.FindAll(o => o.name == "Cash").Count);
		Engine.Run(0.02f);
		Assert.Equal("+1", Label("Point").text);
		Engine.Run(5);
		Assert.Null(GameObject.Find("Cash"));
		Assert.Equal(1, Position("PopUp").x, 3);
	}

	[Fact]
	public void TimerGivesTenTimesTheClickValueForTenSeconds() {
		NewScene();
		// 299 s is 14950 frames; the label reaches 0 and the bar is nearly full one second before
		// the bonus starts.
		Engine.Run(299);
		Assert.Equal("0", Text("timer"));
		Assert.True(Bar("10bar") > 0.99f);
		Engine.Run(1);
		Assert.Equal("10", ClickValue());
		Assert.Equal("x10", Text("pplbl"));
		Assert.Equal("10", Text("timer"));
		long score = Score();
		Click("Coin");
		Assert.Equal(score + 10, Score());
		Engine.Run(5);
		Assert.Equal("5", Text("timer"));
		Assert.Equal(0.5f, Bar("10bar"), 3);
		Engine.Run(5);
		Assert.Equal("1", ClickValue());
		Assert.Equal("300", Text("timer"));
		Assert.Equal(0, Bar("10bar"), 3);
		Engine.Run(1);
		Assert.Equal("299", Text("timer"));
	}

	[Fact]
	public void PopUpShowsItsTextAndSlidesAHundredSteps() {
		NewScene();
		GameObject.Find("PopUp").GetComponent<PopUp>().ShowPopUp("Bonus", 0.1f);
		Assert.Equal("Bonus", Text("pplbl"));
		// The pop-up was placed at x 1, so the slide starts from there.
		Assert.Equal(-99, Position("PopUp").x);
		Engine.Run(20);
		Assert.Equal(-9999, Position("PopUp").x);
		GameObject.Find("PopUp").GetComponent<PopUp>().ShowPopUp("Again", 0.1f);
		Assert.Equal("Again", Text("pplbl"));
		// The second call slides on from where the first left, not back from x 1.
		Engine.Run(20);
		Assert.Equal(-19999, Position("PopUp").x);
	}
}

public class StoreTests : SceneTests {
	[Fact]
	public void StoreItemIsBoughtOnlyWithEnoughCoins() {
		NewScene();
		// The coin count is the score label's text, so setting the text gives the player 150
		// coins.
		Label("score").text = "150";
		Click("Item1");
		// 150 − 100 = 50, and the price goes up from 100 to 130.
		Assert.Equal("50", Text("score"));
		Assert.Equal("130", Text("Item1/storeItemPrice"));
		Assert.Equal("1", Text("Item1/storeItemLV"));
		Assert.Equal("2", Text("ps"));
		Assert.Equal("130", PlayerSaves.GetString("storeItemPrice1"));
		Assert.Equal("1", PlayerSaves.GetString("storeItemLV1"));
		Assert.Equal("2", PlayerSaves.GetString("ps"));
		Assert.Equal("50", PlayerSaves.GetString("score"));

		// 50 coins are fewer than the new price of 130, so nothing changes.
		Click("Item1");
		Assert.Equal("50", Text("score"));
		Assert.Equal("130", Text("Item1/storeItemPrice"));
		Assert.Equal("2", Text("ps"));
	}

	[Fact]
	public void ClickUpgradeIsBoughtOnlyWithEnoughCoins() {
		NewScene();
		Label("score").text = "150";
		Click("ClickItem");
		Assert.Equal("50", Text("score"));
		Assert.Equal("500", Text("ClickItem/storeItemPrice"));
		Assert.Equal("2", Text("ClickItem/storeItemLV"));
		Assert.Equal("4", Text("ClickItem/storeItemWorth"));
		Assert.Equal("2", ClickValue());
		Assert.Equal("2", PlayerSaves.GetString("clickValue"));
		Click("Coin");
		Assert.Equal("52", Text("score"));

		Click("ClickItem");
		Assert.Equal("52", Text("score"));
		Assert.Equal("2", ClickValue());
		Assert.Equal("500", Text("ClickItem/storeItemPrice"));
	}

	[Fact]
	public void RestartShowsWhatWasSaved() {
		NewScene();
		Engine.Run(15);
		Label("score").text = "20000";
		Click("Item1");
		Click("Item16");
		Click("ClickItem");
		// 20000 − 100 − 10000 − 100 = 9800; per second is 1 + 1 + 50 = 52, from the worths of
		// Item1 and Item16.
		Assert.Equal("9800", PlayerSaves.GetString("score"));
		Engine.Run(15);
		string saved = PlayerSaves.GetString("score");
		Assert.NotEqual("9800", saved);
		Assert.Equal("52", PlayerSaves.GetString("ps"));

		// No DeleteAll here, so this rebuild reads the saves back from the file, like a new start
		// of the game.
		Scene.Build();
		// The first per-second tick runs as the scene starts.
		Assert.Equal(long.Parse(saved) + 1, Score());
		Assert.Equal("52", Text("ps"));
		Assert.Equal("2", ClickValue());
		Assert.Equal("130", Text("Item1/storeItemPrice"));
		Assert.Equal("1", Text("Item1/storeItemLV"));
		Assert.Equal("13000", Text("Item16/storeItemPrice"));
		Assert.Equal("1", Text("Item16/storeItemLV"));
		Assert.Equal("500", Text("ClickItem/storeItemPrice"));
		Assert.Equal("2", Text("ClickItem/storeItemLV"));
		Assert.Equal("4", Text("ClickItem/storeItemWorth"));
	}

	[Fact]
	public void LeaderboardsShowTheScoresSavedEvery30Seconds() {
		NewScene();
		// Engine.Reset cleared authentication, so true here means the new scene's start signed the
		// player in again.
		Assert.True(Social.localUser.authenticated);
		Engine.Run(30);
		string shown = Output(() => Click("Leaderboard"));
		// Social.ShowLeaderboardUI prints each board as "Leaderboard NAME: SCORE" through
		// Debug.Log, which Output captures.
		Assert.Contains("YOUR_PER_SECOND_LEADERBOARD_ID: 1", shown);
		Assert.Contains("YOUR_SCORE_LEADERBOARD_ID: " + PlayerSaves.GetString("score"), shown);
	}

	[Fact]
	public void SavesReadBackWhatWasStoredAndHideIt() {
		// No scene is needed: only the saves are used here.
		PlayerPrefs.DeleteAll();
		PlayerSaves.SetInt("int", 42);
		PlayerSaves.SetLong("long", 1L << 40);
		PlayerSaves.SetFloat("float", 1.5f);
		PlayerSaves.SetString("string", "coins");
		PlayerSaves.SetVector2("vector2", new Vector2(1, 2));
		PlayerSaves.SetVector3("vector3", new Vector3(3, 4, 5));
		PlayerSaves.SetBool("bool", true);
		Assert.Equal(42, PlayerSaves.GetInt("int"));
		Assert.Equal(1L << 40, PlayerSaves.GetLong("long"));
		Assert.Equal(1.5f, PlayerSaves.GetFloat("float"));
		Assert.Equal("coins", PlayerSaves.GetString("string"));
		Assert.Equal(2, PlayerSaves.GetVector2("vector2").y);
		Assert.Equal(5, PlayerSaves.GetVector3("vector3").z);
		Assert.True(PlayerSaves.GetBool("bool"));
		Assert.False(PlayerSaves.GetBool("never saved"));
		// Reads the raw file to check that neither the plain key nor the plain value is stored in
		// it.
		string held = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		Assert.DoesNotContain("string", held);
		Assert.DoesNotContain("coins", held);
	}
}

public class MysteryTests : SceneTests {
	[Fact]
	public void BoxOpensTheMysteryScreenAndCancelHidesIt() {
		NewScene();
		Click("Box");
		Assert.Equal(Position("Coin"), Position("Mystery"));
		Click("Cancel");
		Assert.Equal(new Vector3(40, 40, 0), Position("Mystery"));
	}

	[Fact]
	public void StepIsBoughtOnlyWithEnoughCoins() {
		SavedGame("20000000", 1);
		long score = Score();
		Click("Buy");
		// A step costs 9000000 coins from the 20000000 saved.
		Assert.Equal(score - 9000000, Score());
		Assert.Equal(2, PlayerSaves.GetInt("mysteryStep"));
		Assert.Equal(Text("score"), PlayerSaves.GetString("score"));
		Engine.Run(1);
		Assert.Equal("18000000", Text("cost"));

		score = Score();
		// The second step's cost, 18000000, is more than the 11000000 left.
		string shown = Output(() => Click("Buy"));
		Assert.Contains("Toast: Not enough coins", shown);
		Assert.Equal(score, Score());
		Assert.Equal(2, PlayerSaves.GetInt("mysteryStep"));
		Assert.Equal(new Vector3(30, 30, 0), Position("Buy"));
	}

	[Fact]
	public void StepTwentyOpensTheBoxForGood() {
		SavedGame("200000000", 20);
		Click("Buy");
		Assert.Equal(1, PlayerSaves.GetInt("mystery"));
		Assert.Equal("slot", GameObject.Find("Box").GetComponent<UISprite>().spriteName);

		// Rebuilt from the saves, so the opened box stays a slot.
		Scene.Build();
		Assert.Equal("slot", GameObject.Find("Box").GetComponent<UISprite>().spriteName);
		Click("Box");
		Assert.Equal(Position("Coin"), Position("Choose"));
		Assert.Equal(new Vector3(40, 40, 0), Position("Mystery"));
		Click("Choose");
		Assert.Equal(new Vector3(40, 40, 0), Position("Choose"));
	}
}

public class PowerUpTests : SceneTests {
	[Fact]
	public void UnpaidPowerUpsChangeNothing() {
		NewScene();
		int unpaid = 0;
		Action<string> count = sku => unpaid++;
		// The event is static and outlives this test, so the counter is removed again after the
		// taps.
		IABAndroidManager.purchaseFailedEvent += count;
		foreach (string powerUp in new[] { "removeads", "doublecoin", "doubleearning", "coinblast" }) {
			Click(powerUp);
		}
		MainScript.PerformPurchase("coinblast");
		IABAndroidManager.purchaseFailedEvent -= count;
		// Four power-up taps plus the direct purchase: five unpaid answers.
		Assert.Equal(5, unpaid);
		Assert.Equal("1", Text("score"));
		Assert.Equal("1", Text("ps"));
		Assert.False(PlayerSaves.GetBool("adfree"));
	}

	[Fact]
	public void PaidPowerUpAppliesOnceAndTheGameGoesOn() {
		NewScene();
		Label("score").text = "100";
		// answerPaid is static, so finally sets it back for the tests that follow.
		IABAndroid.answerPaid = true;
		try {
			Click("doublecoin");
			Assert.Equal("200", Text("score"));
			Click("doubleearning");
			Assert.Equal("2", Text("ps"));
			Click("coinblast");
			// 200 + 1000000.
			Assert.Equal("1000200", Text("score"));
			Click("removeads");
			Assert.True(PlayerSaves.GetBool("adfree"));
		} finally {
			IABAndroid.answerPaid = false;
		}
		// One more second of game time checks that income still runs after the purchases.
		Engine.Run(1);
		Assert.True(Score() > 1000200);
	}
}
