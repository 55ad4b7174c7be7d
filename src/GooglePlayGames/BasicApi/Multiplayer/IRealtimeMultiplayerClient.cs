/*
 * Declares the callback type that delivers a turn-based match and an auto-launch flag.
 */
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
