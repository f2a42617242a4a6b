/*
 * Finds or creates a calendar entry category whose title matches the packet's computed subject.
 * Returns the existing or newly inserted category, or null when no default client is set.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Dordelio.Agents
{
    class CalendarEntryCategoryAgent : Agent<CalendarEntryCategoryPacket, Include_CalendarEntryCategory>
    {
        /// <summary>
        /// The lookup and the insert below are separate calls, so two items with the same subject
        /// handled at once could both miss the lookup and both insert; this agent returns
        /// AgentConcurrency.None as its group limit.
        /// </summary>
        protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

        protected override async Task<object?> InjectItemAsync(Frame<CalendarEntryCategoryPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            CalendarEntryCategoryJson? rv = null;
            var ApiClient = ApiClients.DefaultClient;

            if (ApiClient is not null)
            {
                var Subject = Input.Final.Subject_Computed();
                if (rv is null)
                {
                    // Every item lists all categories and compares each title's text with the
                    // subject by equality.
                    rv =
                        (await ApiClient.CalendarEntryCategories
                            .ListAsync().ToListAsync())
                                .Where(x => x.Title.AsText().Equals(Subject))
                                .FirstOrDefault();
                }
                if (rv is null)
                {
                    var cmd = new CalendarEntryCategoryCommand
                    {
                        Title = Subject,
                        Description = Input.Final.Description
                    }.WithMeta(Input);

                    rv = await ApiClient.CalendarEntryCategories.InsertAsync(cmd);
                }
            }
            return rv;
        }
    }
}
