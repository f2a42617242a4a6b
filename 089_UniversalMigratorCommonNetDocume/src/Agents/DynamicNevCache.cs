/*
 * Presents NevJson items as an asynchronous dictionary keyed by string id. The base dictionary
 * gets its values by enumerating the Source query and matches ids with
 * EnvIdComparers.StringComparer. The four concrete subclasses only fix the raw and search cache
 * types for documents, folders, workspaces and CollabSpace items.
 */
using UniversalMigrator.Connectivity.NetDocuments;
using System.Collections.Immutable;
using System.Text.Json;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class DynamicNevCache<TRaw,TSearch>
    : AsyncDictionary<string,NevJson>
    where TRaw: IAsyncEnumerable<NevJson>
    where TSearch : IAsyncEnumerable<NevJson>
{
    #region Required
    public required DynamicNevQuery<TRaw, TSearch> Source { protected get; init; }
    #endregion Required
    #region Overrides
    protected override System.Collections.Generic.IEqualityComparer<string> GetIdsComparer()
    {
        // A lookup key must match a stored id under this comparer, not under default string
        // equality, to be found.
        return EnvIdComparers.StringComparer;
    }
    protected override System.Collections.Generic.IAsyncEnumerable<NevJson> GetValuesAsync()
    {
        return Source;
    }
    #endregion Overrides
}
public class DocumentNevCache
    : DynamicNevCache<DocumentRawApiCache, DocumentSearchApiCache>
{}
public class FolderNevCache
    : DynamicNevCache<FolderRawApiCache, FolderSearchApiCache>
{}
public class WorkspaceNevCache
    : DynamicNevCache<WorkspaceRawApiCache, WorkspaceSearchApiCache>
{}public class CollabSpaceNevCache
    : DynamicNevCache<CollabSpaceRawApiCache, CollabSpaceSearchApiCache>
{}
