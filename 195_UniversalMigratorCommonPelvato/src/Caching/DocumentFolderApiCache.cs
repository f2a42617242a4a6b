/*
 * Gathers the document folders listed in the folder-children results of the matter and folder
 * caches into one string-keyed dictionary.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

public class DocumentFolderApiCache 
    : AsyncDictionary<string, DocumentFolderItemJson>
{
    public required MatterDocumentFolderChildrenApiCache Cache1
    {
        protected get;
        init;
    }
    
    public required FolderDocumentFolderChildrenApiCache Cache2
    {
        protected get;
        init;
    }
    
    /// <summary>
    /// Results from Cache1 come first, then Cache2. Each result's Folders list passes through
    /// EmptyIfNull, and the flattened folders are wrapped as an async sequence.
    /// </summary>
    protected override IAsyncEnumerable<DocumentFolderItemJson> GetValuesAsync() =>
        new IEnumerable<DocumentFolderChildrenJson>[]
        {
            Cache1.SafeValues,
            Cache2.SafeValues
            
        }.SelectMany(x => x).SelectMany(x => x.Folders.EmptyIfNull(), (x, z) => z).ToAsyncEnumerable();
}
