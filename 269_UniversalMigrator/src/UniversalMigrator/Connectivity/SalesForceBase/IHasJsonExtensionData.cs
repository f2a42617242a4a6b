using System.Text.Json;

namespace UniversalMigrator.Connectivity.SalesForceBase;

/// <summary>
/// A record that keeps the JSON properties its type does not declare (see JsonRecord), so the
/// custom fields of an object can be read by name.
/// </summary>
public interface IHasJsonExtensionData
{
	Dictionary<string, JsonElement>? JsonExtensionData { get; }
}
