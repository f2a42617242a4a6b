/*
 * Adapts the shared picklist item cache: the default API client serves the queries, and a table
 * field is queried only when the table cache holds the table and the base rules also allow it.
 */
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Common.SalesForceBase.Caching;
using UniversalMigrator.Connectivity.Advologix.Json;

#nullable enable
namespace UniversalMigrator.Common.Advologix.Agents
{
	public abstract class PicklistItemApiCache : PicklistItemApiCacheBase
	{
		protected PicklistItemApiCache(string EntityName, string EntityField) : base(EntityName, EntityField)
		{
		}
		public required ApiClientInfoResults ApiClients { protected get; init; }
		public required TableApiCache Tables { protected get; init; }
		protected override ApiClientBase? GetApiClient()
		{
			return ApiClients.DefaultClient;
		}
		protected override bool IsQueryAllowed(string TableName, string TableField)
		{
			// Unknown tables return false without running the base check.
			var result = false;
			if (Tables.ById.ContainsKey(TableName))
			{
				result = base.IsQueryAllowed(TableName, TableField);
			}
			return result;
		}
	}
}
