/*
 * Abstract library list query that adds an optional Threads count, which is null when unset.
 */
using System.Text.Json;

using UniversalMigrator.Connectivity;


namespace UniversalMigrator.Connectivity.IManageWork {
    public abstract record ConcurrentLibraryQuery<TEndpoint> : LibraryListQuery<TEndpoint> {

        public int? Threads { get; init; }
    }
}
