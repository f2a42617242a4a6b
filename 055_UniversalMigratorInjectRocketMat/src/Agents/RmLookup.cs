/*
 * Base for lookups that load records from the original context and link them to migration packet
 * ids, filling three immutable maps once at construction so later reads need no open context.
 */
using System;
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Connectivity.RocketMatter.Direct;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.RocketMatter.Agents
{
    internal abstract class RmLookup<TKey, TStorage>
    {
        public ImmutableDictionary<TKey, TStorage> IdToObject { get; private set; }
        public ImmutableDictionary<String, TStorage> SourceIdToObject { get; private set; }
        public ImmutableDictionary<String, TKey> SourceIdToId { get; private set; }



        public RmLookup(Func<MigrationDbContext> MigrationContext, Func<RmContext> OriginalRmContext)
        {
            // Both contexts come from the factories and are disposed on leaving the block, so
            // every map must be fully built here.
            using (var MigrationContextObject = MigrationContext())
            using (var OriginalRmContextObject = OriginalRmContext())
            {
                // Order matters: subclasses build SourceIdToObject from IdToObject and
                // SourceIdToId from SourceIdToObject, so each property must already be set; these
                // virtual calls run before any subclass constructor body.
                this.IdToObject = CreateIdToObject(MigrationContextObject, OriginalRmContextObject);
                this.SourceIdToObject = CreateSourceIdToObject(MigrationContextObject, OriginalRmContextObject);
                this.SourceIdToId = CreateSourceIdToId(MigrationContextObject, OriginalRmContextObject);
            }
        }

        protected abstract ImmutableDictionary<TKey, TStorage> CreateIdToObject(MigrationDbContext MigrationContext, RmContext OriginalRmContext);
        protected abstract ImmutableDictionary<String, TStorage> CreateSourceIdToObject(MigrationDbContext MigrationContext, RmContext OriginalRmContext);
        protected abstract ImmutableDictionary<String, TKey> CreateSourceIdToId(MigrationDbContext MigrationContext, RmContext OriginalRmContext);
    }
}
