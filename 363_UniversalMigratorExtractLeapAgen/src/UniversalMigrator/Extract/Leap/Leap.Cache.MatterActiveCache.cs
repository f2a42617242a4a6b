/*
 * Loads the active matter list from a Leap API client and exposes it keyed by MatterId; until
 * InitializeAsync runs, ActiveMatters stays empty.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Leap;

namespace UniversalMigrator.Extract.Leap;

class MatterActiveCache : ApiCache
{
	protected override async Task InitializeAsync(ApiClient ApiClient)
	{
		Logger.Information("·····Loading active Matter· list");

		var ActiveMatters = await ApiClient
			.Matters_Active_List();

		// Keys compare without regard to case, so two matters whose ids differ only in case count
		// as duplicates, and ToImmutableDictionary throws on duplicate keys.
		this.ActiveMatters = ActiveMatters.ToImmutableDictionary(x => x.MatterId, x => x, StringComparer.InvariantCultureIgnoreCase);
	}

	public ImmutableDictionary<string, MatterJson> ActiveMatters { get; private set; }
		= ImmutableDictionary<string, MatterJson>.Empty;
}
