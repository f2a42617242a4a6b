using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Common.Tornedex.Caching;

public class EntityDefinitionQuery : ApiQuery<EntityDefinitionJson>;

/// <summary>
/// The service's table definitions, by metadata id.
/// </summary>
public class EntityDefinitionCache : AsyncDictionary<string, EntityDefinitionJson>.FromQuery<EntityDefinitionQuery>;

/// <summary>
/// Table definitions by their list (entity set) name, ignoring case, e.g. "accounts".
/// </summary>
public class EntityDefinitionCache_ByListName : AsyncDictionary<string, EntityDefinitionJson>.FromQuery<EntityDefinitionCache>
{
	protected override string GetId(EntityDefinitionJson Input) => Input.Name_List;

	protected override IEqualityComparer<string>? GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}

/// <summary>
/// Table definitions by their item (logical) name, ignoring case, e.g. "account".
/// </summary>
public class EntityDefinitionCache_ByItemName : AsyncDictionary<string, EntityDefinitionJson>.FromQuery<EntityDefinitionCache>
{
	protected override string GetId(EntityDefinitionJson Input) => Input.Name_Item;

	protected override IEqualityComparer<string>? GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}
