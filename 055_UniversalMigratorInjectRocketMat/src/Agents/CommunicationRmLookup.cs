namespace UniversalMigrator.Inject.RocketMatter.Agents;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.RocketMatter.Direct;
using UniversalMigrator.Storage;

/// <summary>
/// Email index; it links communication packet ids to RocketMatter emails that were already written.
/// </summary>
internal class CommunicationRmLookup(Func<MigrationDbContext> MigrationContext, Func<RmContext> OriginalRmContext)
    : RmLookup<int, EmailStorage>( MigrationContext, OriginalRmContext )
{
    /// <summary>
    /// Build an index by legacy source IDs for faster cross-reference lookups - by mapping
    /// source packet primary key to source object for EF-tracked objects
    /// </summary>
    protected override ImmutableDictionary< int, EmailStorage > CreateIdToObject( MigrationDbContext MigrationContext, RmContext OriginalRmContext )
        =>
        OriginalRmContext.Emails
            .AsQueryable()
            .Select(x => x)
            .ToImmutableDictionary(
                x => x.Id
            );
    /// <summary>
    /// Build an index by legacy source IDs for faster cross-reference lookups - by mapping
    /// source packet id to EF-tracked object IDs
    /// </summary>
    protected override ImmutableDictionary< string, EmailStorage > CreateSourceIdToObject( MigrationDbContext MigrationContext, RmContext OriginalRmContext )
    {
        // Only the packet id and its Result are read, and the query is materialized before any
        // matching starts.
        var sourceKeyValues = MigrationContext.DbSet<CommunicationPacket>()
            .AsNoTracking()
            .Select(x => new { x.Id, x.Result })
            .ToLinkedList();
        var dict = new Dictionary<string, EmailStorage>();
        // This one variable is reused on every pass and is written only when the parse succeeds.
        int id = default;
        foreach (var x in sourceKeyValues)
        {
            // A packet is left out when its result id does not parse as an int or no email has
            // that id, so unmatched packets are skipped without error.
            if (x.Result.Id.Parse().AsInt().TryGetValue(out id) && IdToObject.TryGetValue(id, out var toObject))
                dict[x.Id] = toObject;
        }
        // The indexer assignment means a repeated packet id keeps its last match instead of
        // throwing.
        return dict.ToImmutableDictionary();
    }
    /// <summary>
    /// Build an index by legacy source IDs for faster cross-reference lookups - by mapping
    /// source packet id to RocketMatter Id
    /// </summary>
    protected override ImmutableDictionary< string, int > CreateSourceIdToId( MigrationDbContext MigrationContext, RmContext OriginalRmContext )
        =>
        SourceIdToObject.ToImmutableDictionary(
            x => x.Key,
            x => x.Value.Id
        )
    ;
}
