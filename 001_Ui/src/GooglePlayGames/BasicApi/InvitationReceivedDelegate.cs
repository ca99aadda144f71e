using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi {
    /// <summary>
    /// Callback for when we receive an incoming invitation (but only while connected).
    /// </summary>
    /// <param name="invitation">Invitation you received.</param>
    /// <param name="shouldAutoAccept">
    /// True if the user clicked on one of the invitation notifications, in which case
    /// a you'd typically want to auto-accept it and join the room.
    /// </param>
	public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
