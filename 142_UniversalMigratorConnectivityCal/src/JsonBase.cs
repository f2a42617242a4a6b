using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cal;

/// <summary>
/// Generic id base shared by the API's data models.
/// </summary>
public record JsonBase<T> : JsonRecord<T>
{
}
