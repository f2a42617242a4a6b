/*
 * Links calendar entries to matters in the target system. Only packets whose related entity is a
 * matter are selected. For each one, it maps the entry and the matter to the ids created when they
 * were injected, sends one update that sets the entry's case to that matter, and returns the entry
 * id as the item's result. Both result maps must already hold entries for these items.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.ZenleVik;

namespace UniversalMigrator.Inject.ZenleVik.Agents
{
    internal class CalendarEntryRelatedMatterAgent : Agent<CalendarEntryRelatedEntityPacket, Include_CalendarEntryRelatedMatter, JsonBase<long>>
    {
        public required Map_Id_To_Result<CalendarEntryPacket, long> CalendarEntryResults { protected get; init; }
        public required Map_Id_To_Result<MatterPacket, long> MatterResults { protected get; init; }

        protected override async Task<JsonBase<long>?> InjectItemAsync(Frame<CalendarEntryRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson? User)
        {
            // Both ids come from earlier results, not from the packet itself, so the update refers
            // to records that exist in the target.
            long
                CalendarEntryId = StorageAccess.GetOrThrow(Input, CalendarEntryResults, x => x.Final.CalendarEntry.Id, x => x.Final.CalendarEntry.Id),
                RelatedTo = StorageAccess.GetOrThrow(Input, MatterResults, x => x.Final.RelatedTo.Id, x => x.Final.RelatedTo.Id);

            var Request = new CalendarEntryCommand
            {
                Case = new IdCommand
                {
                    Id = RelatedTo
                }
            };

            await Concurrent_Http_Requests.InvokeAsync(() => ApiClient.CalendarEntry!.UpdateAsync(CalendarEntryId, Request));

            // The result is keyed by the calendar entry, since that is the record this update
            // changed.
            return new JsonBase<long>()
            {
                Id = CalendarEntryId
            };
        }

        protected override IQueryable<Frame<CalendarEntryRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryRelatedEntityPacket>> DbSet)
        {

            // Adds to the base filter rather than replacing it. Related entities of other types
            // are skipped here.
            return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket);
        }
    }
}
