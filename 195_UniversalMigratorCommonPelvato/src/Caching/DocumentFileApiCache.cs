/*
 * Gathers the document files listed in the folder-children results of two caches, one for matters
 * and one for folders, into one string-keyed dictionary.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

public class DocumentFileApiCache 
    : AsyncDictionary<string, DocumentFileItemJson>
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
    /// Results from Cache1 come first, then Cache2. Each result's Files list passes through
    /// EmptyIfNull, and the flattened files are wrapped as an async sequence.
    /// </summary>
    protected override IAsyncEnumerable<DocumentFileItemJson> GetValuesAsync() =>
        new IEnumerable<DocumentFolderChildrenJson>[]
        {
            Cache1.SafeValues,
            Cache2.SafeValues
            
        }.SelectMany(x => x).SelectMany(x => x.Files.EmptyIfNull(), (x, z) => z).ToAsyncEnumerable();
}
