/*
 * Turns a raw page into one immutable array of id and modification-number pairs. Entries from List
 * come first and purged entries follow; both go through EmptyIfNull before mapping.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Connectivity.NetDocuments;

public static class RawPageJsonExtensions
{
    public static ImmutableArray<RawJson> ToImmutableArray(this RawPageJson This)
    {
        return (This?.List)
           .EmptyIfNull()
           .Select(x => new RawJson
            {
                 Id = x.EnvId,
                 DocModNum = x.DocModNum
            })
           .Concat((This?.PurgedDocs)
              .EmptyIfNull()
              .Select(x => new RawJson
               {
                    Id = x.DocId,
                    DocModNum = x.DocModNum
               }))
           .ToImmutableArray();
    }
}
