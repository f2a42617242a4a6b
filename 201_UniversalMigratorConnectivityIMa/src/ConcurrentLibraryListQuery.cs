/*
 * Abstract record adding no members beyond the inherited Threads and PageSize.
 */
using System.Text.Json;

using UniversalMigrator.Connectivity;


namespace UniversalMigrator.Connectivity.IManageWork {
    public abstract record ConcurrentLibraryListQuery<TEndpoint> : ConcurrentLibraryQuery<TEndpoint> {
    }
}
