/*
 * Groups the cabinet, repository and ancestor-container locations as immutable lists, each empty
 * by default rather than null.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record NevLocationsJson : JsonRecord
{
    public ImmutableList<NevCabinetLocationJson> Cabinets { get; init; } = [ ];
    public ImmutableList<NevRepositoryLocationJson> Repositories { get; init; } = [ ];
    public ImmutableList<NevAncestorJson> Containers { get; init; } = [ ];
}
