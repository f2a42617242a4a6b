/*
 * Generic contract for a list result: immutable items, a total count and a page token, each set
 * only during initialization.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.NetDocuments
{
    public interface IListResponseJson<TData, TPageToken>
    {
        ImmutableArray<TData> Data { get; init; }
        /// <summary>
        /// Nothing in this contract ties Total to the length of Data.
        /// </summary>
        long Total { get; init; }
        TPageToken PageToken { get; init; }
    }
}
