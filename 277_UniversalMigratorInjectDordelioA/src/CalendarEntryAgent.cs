/*
 * Creates one calendar entry per packet through the default API client, linking it to a case when
 * its related matter has a stored result. Returns the created entry, or null when no default
 * client is set.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Dordelio.Agents
{
    class CalendarEntryAgent : Agent<CalendarEntryPacket, Include_CalendarEntry>
    {
        public required Map_CalendarEntryId_To_MatterId RelatedMatters { protected get; init; }
        public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }

        protected override async Task<object?> InjectItemAsync(Frame<CalendarEntryPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            CalendarEntryJson? rv = null;
            var ApiClient = ApiClients.DefaultClient;

            if (ApiClient is not null)
            {
                // When several matters relate to the entry only the first is used; with none, the
                // default value goes through Coalesce before the lookup.
                var transaction_matter_ids = RelatedMatters.Key_To_Values[Input.Id];
                var matter_id = transaction_matter_ids.FirstOrDefault();
                // The matter's stored result string is the case id sent with the entry.
                var case_id = Matters.Id_To_Value.GetIfPresentOrThrow(matter_id.Coalesce(), FrameExceptions.MissingMatter);

                // The range is computed from the packet's date with the current time passed in,
                // and both ends are sent as UTC.
                var (StartDate, EndDate) =
                    Input.Final.Date.GetRange(DateTimeOffset.Now);

                var cmd = new CalendarEntryCommand
                {
                    Title = Input.Final.Subject_Computed(),
                    Description = Input.Final.Description.GetText(),
                    Location = Input.Final.Location,
                    StartDateTime = StartDate.UtcDateTime,
                    EndDateTime = EndDate.UtcDateTime
                }.WithMeta(Input);

                // A blank case id leaves CaseId unset, so the entry is inserted without a case.
                if (case_id.IsNotBlank())
                {
                    cmd = cmd with { CaseId = case_id };
                }

                rv = await ApiClient.CalendarEntries.InsertAsync(cmd);
            }
            return rv;
        }
    }
}
