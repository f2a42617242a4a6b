using UniversalMigrator.Common.Dynamics.Agents;
using UniversalMigrator.Connectivity.Dynamics;

namespace UniversalMigrator.Common.Dynamics.Caching;

public class EntityDefinitionQuery : ApiQuery<EntityDefinitionJson>;

/// <summary>
/// The service's table definitions, by metadata id.
/// </summary>
public class EntityDefinitionCache : AsyncDictionary<string, EntityDefinitionJson>.FromQuery<EntityDefinitionQuery>;

/// <summary>
/// Table definitions by their list (entity set) name, ignoring case.
/// </summary>
public class EntityDefinitionCache_ByListName : AsyncDictionary<string, EntityDefinitionJson>.FromQuery<EntityDefinitionCache>
{
	protected override string GetId(EntityDefinitionJson Input) => Input.Name_List;

	protected override IEqualityComparer<string>? GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}

/// <summary>
/// Table definitions by their item (logical) name, ignoring case.
/// </summary>
public class EntityDefinitionCache_ByItemName : AsyncDictionary<string, EntityDefinitionJson>.FromQuery<EntityDefinitionCache>
{
	protected override string GetId(EntityDefinitionJson Input) => Input.Name_Item;

	protected override IEqualityComparer<string>? GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}

/// <summary>
/// The contact table's field (attribute) definitions, read once from the default client; the
/// choice lists of the gender and marital status fields are read from them.
/// </summary>
public class ContactCustomFieldDefinitionCache : AsyncArray<AttributeMetadataJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	public required EntityDefinitionCache_ByListName Tables { protected get; init; }

	protected override IAsyncEnumerable<AttributeMetadataJson> GetValuesAsync()
	{
		var Result = AsyncEnumerable.Empty<AttributeMetadataJson>();

		if (ApiClients.DefaultClient is ApiClient Client)
		{
			Result = Client.AttributeMetadata.ListAsync(Tables.ById.TryGetValue(EndpointTablesBase.Contact)?.Name_Item ?? EndpointTablesBase.Contact);
		}

		return Result;
	}
}
