/*
 * Pairs session details with a user typed as JsonRecord<long>.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Egnyte;

public record SystemInfoJson : JsonRecord
{
    public SystemInfoJsonSession? Session { get; init; }

    public JsonRecord<long>? User { get; init; }
}
