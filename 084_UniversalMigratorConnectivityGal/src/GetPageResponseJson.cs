/*
 * Models a paged JSON response with a More flag and a nullable Modified string; the generic form
 * adds an immutable array of values.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Galnonix;

public record GetPageResponseJson : JsonRecord
{
    public required bool More { get; init; }

    public required string? Modified { get; init; }
}

public record GetPageResponseJson<TJson> : GetPageResponseJson
{
    public required ImmutableArray<TJson> Values { get; init; }
}
