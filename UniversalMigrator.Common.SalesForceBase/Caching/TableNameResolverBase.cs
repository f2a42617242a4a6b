using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.SalesForceBase.Caching;

/// <summary>
/// Tells from a record id which table it belongs to, and which stored record kind a reference to it
/// becomes. An initializer, so that an agent holding it waits for the caches it reads.
/// </summary>
public abstract class TableNameResolverBase : AsyncInitializer
{
	/// <summary>
	/// The first usable id among Ids with the record kind it maps to; each module decides the
	/// mapping.
	/// </summary>
	public abstract (string Id, string KeyPart) GetParent(params IEnumerable<string> Ids);

	/// <summary>
	/// The API name of the table the id belongs to, or null when its prefix is unknown.
	/// </summary>
	public abstract string? GetTableNameById(string? Id);

	/// <summary>
	/// The record kind that a reference to the named table maps to: the table's key prefix is
	/// resolved as an id of that table would be. Blank when the table or its prefix is unknown.
	/// </summary>
	public virtual string GetParentTypeByTable(TableApiCacheBase Tables, string TableName)
	{
		var ret = "";
		if (Tables.ById.TryGetValue(TableName) is { KeyPrefix: { } KeyPrefix } && KeyPrefix.IsNotBlank())
		{
			// A record id is the 3-character prefix followed by 12 more characters.
			ret = GetParent(KeyPrefix.PadRight(15, '0')).KeyPart;
		}
		return ret;
	}
}

/// <summary>
/// Resolves table names through the key-prefix cache.
/// </summary>
public abstract class TableNameResolverBase<TKeyPrefixes> : TableNameResolverBase
	where TKeyPrefixes : KeyPrefixApiCacheBase
{
	public required TKeyPrefixes KeyPrefixes { protected get; init; }

	public override string? GetTableNameById(string? Id)
	{
		string? ret = null;
		if (SalesForceId.TryGetKeyPart(Id!) is { } KeyPart)
		{
			ret = KeyPrefixes.ById.TryGetValue(KeyPart)?.Name;
		}
		return ret;
	}
}
