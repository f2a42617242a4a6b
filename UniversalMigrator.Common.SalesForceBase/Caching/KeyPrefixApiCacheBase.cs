using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.SalesForceBase.Caching;

/// <summary>
/// The tables by their id key prefix (the first three characters of every record id); tables
/// without a prefix are left out.
/// </summary>
public abstract class KeyPrefixApiCacheBase : AsyncDictionary<string, TableJson>
{
	protected override string GetId(TableJson Input) => Input.KeyPrefix!;
}

/// <summary>
/// Takes the tables from the given table cache, which is loaded first.
/// </summary>
public abstract class KeyPrefixApiCacheBase<TTables> : KeyPrefixApiCacheBase
	where TTables : TableApiCacheBase
{
	public required TTables Tables { protected get; init; }

	protected override async IAsyncEnumerable<TableJson> GetValuesAsync()
	{
		foreach (var Table in Tables.Values)
		{
			if (Table.KeyPrefix.IsNotBlank())
			{
				yield return Table;
			}
		}
	}
}
