/*
 * Builds three read-only maps for matters: original matter records by their integer id, migration
 * packet ids to the matching original matter, and packet ids straight to that matter's id; the
 * base constructor fills them in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Connectivity.RocketMatter.Direct;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.RocketMatter.Agents
{
    internal class MatterRmLookup:RmLookup<int,MatterStorage>
    {
        public MatterRmLookup(Func<MigrationDbContext> MigrationContext, Func<RmContext> OriginalRmContext):base(MigrationContext, OriginalRmContext)
        {
        }

        protected override ImmutableDictionary<int, MatterStorage> CreateIdToObject(MigrationDbContext MigrationContext, RmContext OriginalRmContext)
        {
            // Every matter record from the original context is loaded and keyed by its Id; the
            // later maps look up into this one.
            return OriginalRmContext.Matters.AsQueryable().Select(x => x).ToImmutableDictionary(x => x.Id);
        }

        protected override ImmutableDictionary<string, MatterStorage> CreateSourceIdToObject(MigrationDbContext MigrationContext, RmContext OriginalRmContext)
        {
            var AllSourceIds = MigrationContext.DbSet<MatterPacket>().AsNoTracking().Select(x => new { x.Id, x.Result }).ToLinkedList();
            var Result = new Dictionary<String, MatterStorage>();
            Int32 SourceId = default;
            foreach (var Item in AllSourceIds)
            {
                // A packet is skipped when its result id does not convert to an int or names no
                // loaded matter; otherwise, with result id 42, its Id maps to matter 42.
                if (Item.Result.Id.Parse().AsInt().TryGetValue(out SourceId) && IdToObject.TryGetValue(SourceId, out var SourceMatter))
                {
                    Result[Item.Id] = SourceMatter;
                }
            }
            return Result.ToImmutableDictionary();
        }

        protected override ImmutableDictionary<string, int> CreateSourceIdToId(MigrationDbContext MigrationContext, RmContext OriginalRmContext)
        {
            return SourceIdToObject.ToImmutableDictionary(x => x.Key, x => x.Value.Id);
        }
    }
}
