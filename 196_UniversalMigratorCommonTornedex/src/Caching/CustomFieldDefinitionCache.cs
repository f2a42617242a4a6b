using UniversalMigrator.Common.Tornedex.Agents;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Connectivity.Tornedex;

namespace UniversalMigrator.Common.Tornedex.Caching;

/// <summary>
/// The field (attribute) definitions of one table, read once from the default client; the agents
/// pick the custom fields from them.
/// </summary>
public abstract class CustomFieldDefinitionCache : AsyncArray<AttributeMetadataJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	public required EntityDefinitionCache_ByListName Tables { protected get; init; }

	/// <summary>
	/// The table's list name; the field definitions are asked for under its item name.
	/// </summary>
	protected abstract string TableName { get; }

	protected override IAsyncEnumerable<AttributeMetadataJson> GetValuesAsync()
	{
		var Result = AsyncEnumerable.Empty<AttributeMetadataJson>();

		if (ApiClients.DefaultClient is ApiClient Client)
		{
			Result = Client.AttributeMetadata.ListAsync(Tables.ById.TryGetValue(TableName)?.Name_Item ?? TableName);
		}

		return Result;
	}
}

public class AccountCustomFieldDefinitionCache : CustomFieldDefinitionCache
{
	protected override string TableName => EndpointTablesBase.Account;
}

public class ContactCustomFieldDefinitionCache : CustomFieldDefinitionCache
{
	protected override string TableName => EndpointTablesBase.Contact;
}

public class MatterCustomFieldDefinitionCache : CustomFieldDefinitionCache
{
	protected override string TableName => EndpointTables.Matter;
}
