/*
 * Assigns a category to an already injected calendar entry. Both ids come from earlier injection
 * results, and the entry is updated with a command where only the category id and metadata are
 * set. Returns the updated entry, or null when no default client is set.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using System.Linq;
using System.Threading.Tasks;

namespace UniversalMigrator.Inject.Dordelio.Agents
{
    class CalendarEntryCategoryParticipatingCalendarEntryAgent : Agent<CalendarEntryCategoryParticipatingEntityPacket, Include_CalendarEntryCategoryParticipatingCalendarEntry>
    {
        public required Map_Id_To_Result<CalendarEntryCategoryPacket, string> Categories { protected get; init; }
        public required Map_Id_To_Result<CalendarEntryPacket, string> CalendarEntries { protected get; init; }

        protected override async Task<object?> InjectItemAsync(Frame<CalendarEntryCategoryParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            CalendarEntryJson? rv = null;
            var ApiClient = ApiClients.DefaultClient;

            if (ApiClient is not null)
            {
                // The participant's id is the source id of a calendar entry packet, and its stored
                // result is the entry id.
                var entry_id = StorageAccess.GetOrThrow(Input, CalendarEntries, x => x.Final.Participant.Id);
                var category_id = StorageAccess.GetOrThrow(Input, Categories, x => x.Final.CalendarEntryCategory.Id);

                var cmd = new CalendarEntryCommand
                {
                    CategoryId = category_id
                }.WithMeta(Input);

                rv = await ApiClient.CalendarEntries.UpdateAsync(entry_id, cmd);
            }

            return rv;
        }

        /// <summary>
        /// Limits the planned items to participations whose participant is a calendar entry, which
        /// is what the CalendarEntries lookup expects; participations by other entity types are
        /// left out of this agent.
        /// </summary>
        protected override IQueryable<Frame<CalendarEntryCategoryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CalendarEntryCategoryParticipatingEntityPacket>> DbSet)
        {
            return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Participant.Type == MigrationDbContextTables.CalendarEntryPacket);
        }
    }
}
