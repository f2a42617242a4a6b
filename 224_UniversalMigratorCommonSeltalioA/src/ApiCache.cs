using Framework;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Seltalio.Agents;

/// <summary>
/// Base for caches keyed by string that look values up through the shared client results.
/// </summary>
public abstract class ApiCache<TJson> : AsyncDictionary<string, TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	public required Framework.ILogger Logger { protected get; init; }
}
