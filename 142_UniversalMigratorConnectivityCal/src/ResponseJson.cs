using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Cal;

/// <summary>
/// Every item carries an "id" so endpoints can constrain their item types on it.
/// </summary>
public abstract record JsonBase<TId>
{
    [JsonPropertyName("id")]
    public virtual required TId Id { get; init; }
}

/// <summary>
/// Envelope holding a status string and a data payload that may be absent.
/// </summary>
public record ResponseJson<TData>
{
    [JsonPropertyName("status")]
    public required string Status { get; init; }

    [JsonPropertyName("data")]
    public virtual required TData? Data { get; init; }
}

public record ItemResponseJson<TData> : ResponseJson<TData>;

/// <summary>
/// List data is nullable, so a response without data deserializes instead of failing.
/// </summary>
public record ListResponseJson<TData> : ResponseJson<ImmutableArray<TData>?>
{
    [JsonPropertyName("pagination")]
    public required PaginationJson Pagination { get; init; }
}

/// <summary>
/// Page metadata as returned by the service; skip and take echo the request.
/// </summary>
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
