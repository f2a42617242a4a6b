using UniversalMigrator.Common.CenterBase.Agents;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase;

/// <summary>
/// Base class for dictionaries that cache stuff from the API servers.
/// </summary>
public abstract class DictionaryApiCache<TKey, TJson> : AsyncDictionary<TKey, TJson> where TKey : notnull
{
	/// <summary>
	/// Required, so every cache must be given its API clients when it is created.
	/// </summary>
	public required ApiClientInfoResults ApiClients { protected get; init; }


	protected DictionaryApiCache()
	{
	}
}
