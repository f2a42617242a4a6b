using UniversalMigrator.Common.CenterBase.Agents;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase;

/// <summary>
/// Base class for lookups that cache stuff from the API servers.
/// </summary>
public abstract class LookupApiCache<TKey, TJson> : AsyncLookup<TKey, TJson> where TKey : notnull
{
	/// <summary>
	/// Required, so every lookup must be given its API clients when it is created.
	/// </summary>
	public required ApiClientInfoResults ApiClients { protected get; init; }


	protected LookupApiCache()
	{
	}
}
