// Stand-in for the Google Play services Java bindings (Com.Google.Android.Gms.*): bare type names that
// the plugin fragments in src/ mention; nothing calls them.
namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }
	public class GoogleApiClient { }
	public interface PendingResult<R> { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface PlayerStats { }
	public class Stats_LoadPlayerStatsResultObject { }
}
