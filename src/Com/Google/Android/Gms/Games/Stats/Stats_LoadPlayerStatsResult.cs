/*
 * A Result that also carries the loaded PlayerStats alongside its Status.
 */
using Com.Google.Android.Gms.Common.Api;
using GooglePlayGames.BasicApi;
using System.Runtime.CompilerServices;
namespace Com.Google.Android.Gms.Games.Stats
{
	public interface Stats_LoadPlayerStatsResult : Result
	{
		PlayerStats getPlayerStats();
	}
}
