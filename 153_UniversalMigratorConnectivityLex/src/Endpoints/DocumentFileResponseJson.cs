/*
 * Reply data for a document file request, holding the document's versions.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

public record DocumentFileResponseJson : JsonRecord
{
    public ImmutableArray<DocumentVersionJson>? DocumentVersions { get; init; }
}
