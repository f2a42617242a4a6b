/*
 * Indexes the DocumentFileVersion cache by Document_Id: GetValuesAsync hands the whole cache to
 * AsyncLookup as its values, and GetId gives each entry's key.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class DocumentFileVersionCache_ByDocumentId : AsyncLookup<long, DocumentFileVersion>
{
    public required DocumentFileVersionCache Cache { protected get; init; }

    protected override long GetId(DocumentFileVersion Input)
        => Input.Document_Id;

    protected override IAsyncEnumerable<DocumentFileVersion> GetValuesAsync()
        => Cache;
}
