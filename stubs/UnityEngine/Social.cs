// Stand-in of the engine's social API: the active platform that a plug-in hands in.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>
		/// In this stub Active stays null until set, so localUser and ReportProgress throw; Unity
		/// falls back to a default local platform.
		/// </summary>
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser => Active.localUser;

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}
	}
}
