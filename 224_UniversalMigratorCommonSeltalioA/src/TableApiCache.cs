using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Seltalio.Agents;

/// <summary>
/// Table cache whose requests always go through the default client.
/// </summary>
public class TableApiCache : UniversalMigrator.Common.SalesForceBase.Caching.TableApiCacheBase
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override ApiClientBase GetApiClient() => ApiClients.DefaultClient;
}
