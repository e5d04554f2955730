/*
 * Callback signatures where invitation and match handlers carry an auto-accept or auto-launch
 * flag.
 */
namespace GooglePlayGames.BasicApi {
	/// <summary>
	/// The bool picks encrypting or decrypting the buffer.
	/// </summary>
	public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);

	public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);
}

namespace GooglePlayGames.BasicApi.Multiplayer {
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
