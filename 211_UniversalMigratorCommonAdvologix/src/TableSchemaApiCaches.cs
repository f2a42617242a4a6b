/*
 * Lazily loads one table's schema through the default API client, with subclasses fixing the table
 * to Account or Matter.
 */
using Framework;
using System;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Advologix.Agents;

/// <summary>
/// Fixes the table name to the local Account table.
/// </summary>
public class AccountSchemaApiCache : TableSchemaApiCache
{
	#region Public Constructors

	public AccountSchemaApiCache() :
		base(TableNameInternals.Local.Account)
	{
	}

	#endregion
}

public class MatterSchemaApiCache : TableSchemaApiCache
{
	#region Public Constructors

	public MatterSchemaApiCache() :
		base(TableNameInternals.Local.Matter)
	{
	}

	#endregion
}

public class TableSchemaApiCache : AsyncValue<SchemaJson>
{
	#region Public Constructors

	/// <summary>
	/// The table name is fixed at construction and used as the schema lookup key.
	/// </summary>
	public TableSchemaApiCache(string TableName)
	{
		this.TableName = TableName;
	}

	#endregion

	#region Public Properties

	public string TableName { get; }

	public required ApiClientInfoResults ApiClients { protected get; init; }

	#endregion

	protected override async Task<SchemaJson> GetValueAsync()
	{
		SchemaJson? ResultContent = null;

		var Client = ApiClients.DefaultClient;

		// With no default client, no request is sent and the awaited value is null.
		if (Client != null)
		{
			ResultContent = await Client.Schemas.GetAsync(TableName).DefaultAwait();
		}

		return
			ResultContent;
	}
}
