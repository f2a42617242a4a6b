/*
 * Turns each entry of the connection dictionary into one Lawmatics handler builder tied to that
 * entry's Guid. The builder later uses the Guid to look the connection up again when it creates
 * the handler.
 */
using System.Collections.Immutable;
using UniversalMigrator;
using UniversalMigrator.Common.Lawmatics;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawmatics;

public class LawmaticsExtractor : Extractor<LawmaticsReference>
{
    public override async ValueTask<ImmutableArray<IHandlerBuilder<LawmaticsReference>>> GetSourcesAsync(ImmutableDictionary<Guid, ConnectionInfo> connections, CancellationToken cancellationToken = default)
    {
        ImmutableArray<IHandlerBuilder<LawmaticsReference>>.Builder results = ImmutableArray.CreateBuilder<IHandlerBuilder<LawmaticsReference>>();

        foreach (var connection in connections)
        {
            // Only the key is kept here; the ConnectionInfo value is not read. An empty dictionary
            // yields an empty array.
            var handler = new LawmaticsHandlerBuilder(connection.Key);

            results.Add(handler);
        }

        return results.ToImmutableArray();
    }
}
