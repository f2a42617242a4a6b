using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.SalesForceBase.Caching;

/// <summary>
/// The values of one picklist field of one table, by value. Nothing is loaded without a client or
/// when the query is not allowed.
/// </summary>
public abstract class PicklistItemApiCacheBase : AsyncDictionary<string, PicklistItemJson>
{
	protected PicklistItemApiCacheBase(string EntityName, string EntityField)
	{
		this.EntityName = EntityName;
		this.EntityField = EntityField;
	}

	public string EntityName { get; }

	public string EntityField { get; }

	protected abstract ApiClientBase? GetApiClient();

	/// <summary>
	/// By default any named table and field may be queried.
	/// </summary>
	protected virtual bool IsQueryAllowed(string TableName, string TableField)
	{
		return TableName.IsNotBlank() && TableField.IsNotBlank();
	}

	protected override async IAsyncEnumerable<PicklistItemJson> GetValuesAsync()
	{
		if (GetApiClient() is { } ApiClient && IsQueryAllowed(EntityName, EntityField))
		{
			await foreach (var Item in ApiClient.PicklistItems(EntityName, EntityField).ListAsync().DefaultAwait())
			{
				yield return Item;
			}
		}
	}
}
