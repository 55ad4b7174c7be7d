/*
 * Declares the callback type that delivers a received invitation and an auto-accept flag.
 */
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
