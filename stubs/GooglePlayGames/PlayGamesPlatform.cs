// Stand-in for the Play Games plugin (namespace GooglePlayGames): signs in the local player
// (GAME_PLAYER, else "Player"), keeps the best score per leaderboard and records the leaderboard UI.
// The other plugin types are bare names that the plugin fragments in src/ mention.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }
			public string userName { get { return authenticated ? Environment.GetEnvironmentVariable("GAME_PLAYER") ?? "Player" : ""; } }
			public Texture2D image { get { return null; } }
			public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
		}

		readonly LocalUser user = new LocalUser();
		/// <summary>The best score reported to each leaderboard, and the leaderboards shown.</summary>
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public readonly List<string> shownLeaderboards = new List<string>();

		public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();

		internal static void Reset() { Instance = new PlayGamesPlatform(); }

		public static void Activate() { Social.Active = Instance; }

		public ILocalUser localUser { get { return user; } }

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if (user.authenticated && (!scores.TryGetValue(board, out best) || score > best)) scores[board] = score;
			callback(user.authenticated);
		}

		public void ShowLeaderboardUI(string board) { shownLeaderboards.Add(board); }

		public void SignOut() { user.authenticated = false; }
	}

	public class PlayGamesUserProfile
	{
		protected PlayGamesUserProfile(string displayName, string playerId, string avatarUrl) { }
	}

	public class PlayGamesLocalUser
	{
		public class PlayerStats { }
	}

	public class TokenClient { }
}

namespace GooglePlayGames.Native.PInvoke { public class PlatformConfiguration { } }
namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes { }
	public enum ResponseStatus { }
}
namespace GooglePlayGames.BasicApi.Events { public interface IEvent { } }
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
	public class TurnBasedMatch { }
}
namespace GooglePlayGames.BasicApi.Nearby { public struct EndpointDetails { } }
namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SelectUIStatus { }
	public struct SavedGameMetadataUpdate { }
}
