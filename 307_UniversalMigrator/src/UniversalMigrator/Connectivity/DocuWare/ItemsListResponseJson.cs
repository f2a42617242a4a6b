/*
 * A response whose Items array holds elements of type TJson.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.DocuWare;

public record ItemsListResponseJson<TJson> : ResponseJson
{
    public ImmutableArray<TJson>? Items { get; init; }
}
