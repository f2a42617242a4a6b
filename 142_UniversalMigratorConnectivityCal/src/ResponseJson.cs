/*
 * Shapes of JSON replies: a status record, a generic form that adds a Data payload, and pagination
 * counts whose property names are mapped to the API's camelCase fields.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Cal;

public record ResponseJson : JsonRecord
{
    public ResponseJsonStatus Status { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Appends the status to the debugger display the base builds.
        return base.GetDebuggerDisplayBuilder(Builder).Status.Add((object)Status);
    }
}

public record ResponseJson<T> : ResponseJson
{
    public T Data { get; init; }
}

public record PaginationJson
{
    [JsonPropertyName("totalItems")]
    public required long TotalItems { get; init; }

    [JsonPropertyName("totalPages")]
    public required long TotalPages { get; init; }

    [JsonPropertyName("skip")]
    public required long Skip { get; init; }

    [JsonPropertyName("take")]
    public required long Take { get; init; }
}
