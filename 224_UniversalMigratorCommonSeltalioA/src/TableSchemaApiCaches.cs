/*
 * Defines a schema loader per table: each subclass fixes a TableSchemaApiCache to one
 * EndpointTables name through its primary constructor.
 */
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Seltalio.Agents;

public class AccountSchemaApiCache() : TableSchemaApiCache(EndpointTables.Account);

public class MatterSchemaApiCache() : TableSchemaApiCache(EndpointTables.Matter);

public class IntakeSchemaApiCache() : TableSchemaApiCache(EndpointTables.Intake);

/// <summary>
/// Loads a table's schema once through the default client; null without a client.
/// </summary>
public class TableSchemaApiCache(string TableName) : AsyncValue<SchemaJson>
{
	public string TableName { get; } = TableName;

	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override async Task<SchemaJson> GetValueAsync()
	{
		SchemaJson? ret = null;
		// Without a DefaultClient, the null-forgiving return hands back null despite the
		// non-nullable SchemaJson type, so readers must test for it.
		if (ApiClients.DefaultClient is { } Client)
			ret = await Client.Schemas.GetAsync(TableName).DefaultAwait();
		return ret!;
	}
}
