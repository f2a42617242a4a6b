using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.SalesForceBase.Caching;

/// <summary>
/// The objects (tables) the org describes, by API name; names compare without regard to case. With
/// no client nothing is loaded.
/// </summary>
public abstract class TableApiCacheBase : AsyncDictionary<string, TableJson>
{
	protected abstract ApiClientBase? GetApiClient();

	protected override IEqualityComparer<string>? GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;

	protected override string GetId(TableJson Input) => Input.Name!;

	protected override async IAsyncEnumerable<TableJson> GetValuesAsync()
	{
		if (GetApiClient() is { } ApiClient)
		{
			foreach (var Table in await ApiClient.Tables.ListAsync().DefaultAwait())
			{
				yield return Table;
			}
		}
	}
}
