/*
 * Turns a stream of folder children into their FolderMini parts, filtered by WhereIsNotNull so
 * items without a folder part drop out.
 */
using System.Collections.Generic;
using Box.Sdk.Gen.Schemas;

namespace UniversalMigrator.Connectivity.Box;

public static class ItemExtensions
{
    public static IAsyncEnumerable<FolderMini> WhereItemIsFolder(
        this IAsyncEnumerable<Item> This)
        => This
            .EmptyIfNull()
            .Select(x => x.FolderMini)
            .WhereIsNotNull();
}
