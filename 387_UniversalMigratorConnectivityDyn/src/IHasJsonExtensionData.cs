namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// A row that keeps the columns its type does not declare (see JsonRecord), so a table's custom
/// fields can be read by their column names.
/// </summary>
public interface IHasJsonExtensionData
{
	Dictionary<string, JsonElement>? JsonExtensionData { get; }
}
