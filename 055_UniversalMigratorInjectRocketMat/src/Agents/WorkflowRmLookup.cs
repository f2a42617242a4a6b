/*
 * Builds lookups for workflow practice areas, whose ids are Guids: areas keyed by id, practice
 * area packet ids linked to the area their result id names, and packet ids to that area's Guid.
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
    internal class WorkflowRmLookup:RmLookup<Guid, WorkflowPracticeAreaStorage>
    {
        public WorkflowRmLookup(Func<MigrationDbContext> MigrationContext, Func<RmContext> OriginalRmContext):base(MigrationContext, OriginalRmContext)
        {
        }

        protected override ImmutableDictionary<Guid, WorkflowPracticeAreaStorage> CreateIdToObject(MigrationDbContext MigrationContext, RmContext OriginalRmContext)
        {
            // Every workflow practice area is loaded and keyed by its Guid Id.
            return OriginalRmContext.WorkflowPracticeAreas.AsQueryable().Select(x => x).ToImmutableDictionary(x => x.Id);
        }

        protected override ImmutableDictionary<string, WorkflowPracticeAreaStorage> CreateSourceIdToObject(MigrationDbContext MigrationContext, RmContext OriginalRmContext)
        {
            var AllSourceIds = MigrationContext.DbSet<PracticeAreaPacket>().AsNoTracking().Select(x => new { x.Id, x.Result }).ToLinkedList();
            var Result = new Dictionary<String, WorkflowPracticeAreaStorage>();
            Guid SourceId = default;
            foreach (var Item in AllSourceIds)
            {
                // The result id must convert to a Guid and match a loaded area, or the packet is
                // left out of the map.
                if (Item.Result.Id.Parse().AsGuid().TryGetValue(out SourceId) && IdToObject.TryGetValue(SourceId, out var SourceWorkflow))
                {
                    // If two packets share an Id, the later one read replaces the earlier entry.
                    Result[Item.Id] = SourceWorkflow;
                }
            }
            return Result.ToImmutableDictionary();
        }

        protected override ImmutableDictionary<string, Guid> CreateSourceIdToId(MigrationDbContext MigrationContext, RmContext OriginalRmContext)
        {
            // Same keys as SourceIdToObject, each keeping only the area's Guid.
            return SourceIdToObject.ToImmutableDictionary(x => x.Key, x => x.Value.Id);
        }
    }
}
