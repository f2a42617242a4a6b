namespace UniversalMigrator.Connectivity.CenterBase.Json;

/// <summary>
/// Item type of a search field: a system field of the object type.
/// </summary>
public enum FieldItemType : long
{
	System = 1,
}

/// <summary>
/// The system fields every object type has, as a lookup chain names them.
/// </summary>
public enum SystemFieldObjectDefinition : long
{
	Id = 1,
}
