/*
 * Deletes rows of one storage type whose Id is in the given list, as a single query delete.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Lawmatics;

public static class StoragePurger
{
    public static void Purge<TStorage>(StorageContext Context, ImmutableArray<string>? Ids) where TStorage : StorageBase
    {
        // A null, default or empty id list deletes nothing.
        if (Ids is { } ids && !ids.IsDefaultOrEmpty)
        {
            Context
                .Set<TStorage>()
                .Where(x => ids.Contains(x.Id))
                .DeleteFromQuery();
        }
    }
}
