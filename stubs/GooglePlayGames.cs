// Stand-in for Google Play Games: Activate makes it Social's platform, so that the player signs in; there is no
// Google server here, and Social's stand-in keeps the reported scores.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform {
		public static void Activate() {
			Social.Active = new PlayGamesPlatform();
		}
	}
}

// Named by the game's delegates only.
namespace GooglePlayGames.BasicApi.Multiplayer {
	public class Invitation {
	}

	public class TurnBasedMatch {
	}
}
