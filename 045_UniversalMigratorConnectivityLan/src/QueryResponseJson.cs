/*
 * Query reply records. The base record holds the dataset schema and the request that produced the
 * reply.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LandeDex;

public record QueryResponseJson : JsonRecord
{
    public string                       DatasetSchema { get; init; }
    public string                       DatasetSchemaContent { get; init; }
    public QueryRequestJson             OriginalRequestMessage { get; init; }
}

/// <summary>
/// Adds a single typed Result and an optional Results array, which stays null when the reply has
/// none.
/// </summary>
public record QueryResponseJson<T> : QueryResponseJson
{
    public T                                    Result { get; init; }
    public ImmutableArray<T>?                   Results { get; init; }
}
