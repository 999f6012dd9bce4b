// Stand-in for Unity's Social API (UnityEngine.Social and UnityEngine.SocialPlatforms): it hands
// every call to the active platform, which the Play Games stand-in becomes when activated; until
// then a local platform whose user stays signed out.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}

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
		// Unity's default platform until another is activated: a local user and no sign-in service.
		class Local : ISocialPlatform, ILocalUser
		{
			public ILocalUser localUser { get { return this; } }
			public bool authenticated { get { return false; } }
			public string userName { get { return ""; } }
			public Texture2D image { get { return null; } }
			public void Authenticate(Action<bool> callback) { callback(false); }
			public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
		}

		static readonly ISocialPlatform local = new Local();
		static ISocialPlatform active;

		public static ISocialPlatform Active { get { return active ?? local; } set { active = value; } }

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
	}
}
