using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Shared base for JSON records.
/// </summary>
public record JsonBase : JsonRecord
{
}
