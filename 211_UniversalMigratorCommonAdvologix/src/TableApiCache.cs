/*
 * Table cache that sends its requests through the default Advologix client from the injected API
 * client results.
 */
using Framework;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Advologix.Agents;

public class TableApiCache : UniversalMigrator.Common.SalesForceBase.Caching.TableApiCacheBase
{
	#region Public Properties

	public required ApiClientInfoResults ApiClients { protected get; init; }

	#endregion

	protected override ApiClientBase GetApiClient()
	{
		return ApiClients.DefaultClient;
	}
}
