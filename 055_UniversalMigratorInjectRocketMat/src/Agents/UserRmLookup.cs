/*
 * Builds user maps the same way: original users keyed by integer id, then user packet ids linked
 * to the user their result id names, then packet ids to that user's id.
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
    internal class UserRmLookup:RmLookup<Int32,UserStorage>
    {
        public UserRmLookup(Func<MigrationDbContext> MigrationContext, Func<RmContext> OriginalRmContext):base(MigrationContext, OriginalRmContext)
        {
        }

        protected override ImmutableDictionary<int, UserStorage> CreateIdToObject(MigrationDbContext MigrationContext, RmContext OriginalRmContext)
        {
            // Loads all users from the original context, keyed by Id; this must be set before the
            // packet mapping below reads it.
            return OriginalRmContext.Users.AsQueryable().Select(x => x).ToImmutableDictionary(x => x.Id);
        }

        protected override ImmutableDictionary<string, UserStorage> CreateSourceIdToObject(MigrationDbContext MigrationContext, RmContext OriginalRmContext)
        {
            var AllSourceIds = MigrationContext.DbSet<UserPacket>().AsNoTracking().Select(x => new { x.Id, x.Result }).ToLinkedList();
            var Result = new Dictionary<String, UserStorage>();
            Int32 SourceId = default;
            foreach (var Item in AllSourceIds)
            {
                // A packet is dropped when its result id does not convert to an int or names no
                // loaded user; with result id 7 and user 7 loaded, the packet's Id maps to user 7.
                if (Item.Result.Id.Parse().AsInt().TryGetValue(out SourceId) && IdToObject.TryGetValue(SourceId, out var SourceUser))
                {
                    Result[Item.Id] = SourceUser;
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
