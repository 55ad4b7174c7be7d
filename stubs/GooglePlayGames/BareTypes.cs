// Stand-in: bare types that the plug-in's files name and no job calls.
namespace GooglePlayGames.BasicApi
{
	public interface OnStateLoadedListener
	{
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}

	public class TurnBasedMatch
	{
	}
}
