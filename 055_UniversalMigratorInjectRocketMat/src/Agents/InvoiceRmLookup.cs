namespace UniversalMigrator.Inject.RocketMatter.Agents;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.RocketMatter.Direct;
using UniversalMigrator.Storage;

/// <summary>
/// Invoice index; it links AR invoice packet ids to RocketMatter invoices that were already
/// written.
/// </summary>
internal class InvoiceRmLookup(Func<MigrationDbContext> MigrationContext, Func<RmContext> OriginalRmContext)
    : RmLookup<int, InvoiceStorage>(MigrationContext, OriginalRmContext)
{
    /// <summary>
    /// Build an index by legacy source IDs for faster cross-reference lookups - by mapping
    /// source packet primary key to source object for EF-tracked objects
    /// </summary>
    protected override ImmutableDictionary<int, InvoiceStorage> CreateIdToObject(MigrationDbContext MigrationContext, RmContext OriginalRmContext)
        =>
        OriginalRmContext.Invoices
            .AsQueryable()
            .Select(x => x)
            .ToImmutableDictionary(
                x => x.Id
            );
    /// <summary>
    /// Build an index by legacy source IDs for faster cross-reference lookups - by mapping
    /// source packet id to EF-tracked object IDs
    /// </summary>
    protected override ImmutableDictionary<string, InvoiceStorage> CreateSourceIdToObject(MigrationDbContext MigrationContext, RmContext OriginalRmContext)
    {
        // Only the packet id and its Result are read, and the query is materialized before any
        // matching starts.
        var sourceKeyValues = MigrationContext.DbSet<ArInvoicePacket>()
            .AsNoTracking()
            .Select(x => new { x.Id, x.Result })
            .ToLinkedList();
        var dict = new Dictionary<string, InvoiceStorage>();
        // This one variable is reused on every pass and is written only when the parse succeeds.
        int id = default;
        foreach (var x in sourceKeyValues)
        {
            // A packet is left out when its result id does not parse as an int or no invoice has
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
