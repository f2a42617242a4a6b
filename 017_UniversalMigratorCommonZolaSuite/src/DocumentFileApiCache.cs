/*
 * Merges two document-file caches into one async dictionary keyed by long. Every value of the
 * matter-document cache is yielded first, then every value of the folder-document cache, and this
 * method does not filter duplicates.
 */
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;



public class DocumentFileApiCache
    : AsyncDictionary<long, DocumentFileJson>
{
    public required MatterDocumentApiCache MatterDocuments { protected get; init; }

    public required FolderDocumentApiCache FolderDocuments { protected get; init; }


    protected override async IAsyncEnumerable<DocumentFileJson> GetValuesAsync()
    {
        foreach (var x in this.MatterDocuments.SafeValues)
            yield return x;

        foreach (var x in this.FolderDocuments.SafeValues)
            yield return x;
    }
}
