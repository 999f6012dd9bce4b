// Stand-in for Unity's Social API (UnityEngine.Social and UnityEngine.SocialPlatforms): it hands
// every call to the active platform, which the Play Games stand-in becomes when activated.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { }

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
		string userName { get; }
		Texture2D image { get; }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; }

		static GooglePlayGames.PlayGamesPlatform Platform { get { return (GooglePlayGames.PlayGamesPlatform)Active; } }

		public static ILocalUser localUser { get { return Platform.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback) { Platform.ReportScore(score, board, callback); }
	}
}
