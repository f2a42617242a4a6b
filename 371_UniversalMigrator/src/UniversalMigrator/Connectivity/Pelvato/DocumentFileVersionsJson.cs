/*
 * Holds a document's version list and its upload and cancellation flags, all nullable.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Pelvato;

public record DocumentFileVersionsJson : JsonRecord<string>
{
    public ImmutableArray<DocumentFileVersionJson>? Versions { get; init; }

    public bool? IsCancelled { get; init; }

    public bool? IsUploaded { get; init; }
}
