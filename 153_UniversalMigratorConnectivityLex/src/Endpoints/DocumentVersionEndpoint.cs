namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

/// <summary>
/// Endpoint that lists the versions of one document, as the document's own reply holds them.
/// </summary>
public class DocumentVersionEndpoint : Endpoint
{
    /// <summary>
    /// The versions of the document, each passed through <paramref name="Select"/> (when given) as it is
    /// read; the document is fetched when the result is enumerated, and a document without a version
    /// list gives none.
    /// </summary>
    public AsyncEnumerationResult<DocumentVersionJson> GetVersionsAsync(long DocumentId, CancellationToken Token = default, Func<DocumentVersionJson, DocumentVersionJson>? Select = null)
    {
        return new(GetVersionsInternalAsync(DocumentId, Select, Token));
    }

    private async IAsyncEnumerable<DocumentVersionJson> GetVersionsInternalAsync(long DocumentId, Func<DocumentVersionJson, DocumentVersionJson>? Select, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token)
    {
        var Document = await ApiClient.DocumentFile.GetAsync(DocumentId, Token).DefaultAwait();
        foreach (var Version in (Document?.DocumentVersions).EmptyIfNull())
            yield return Select is null ? Version : Select(Version);
    }
}
