/*
 * Turns each legacy time entry template into a TimeActivityTemplatePacket frame, but only when
 * Include_TimeActivityTemplate is enabled; otherwise the item yields nothing. The packet carries
 * the id, subject and one hourly rate, and the serialized input is kept as source content.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal class TimeEntryTemplateAgent : Agent<TimeEntryTemplate, Include_Any>
{
    public required Include_TimeActivityTemplate Include_TimeActivityTemplate
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeEntryTemplate Input, QueryExtractorInputContext InputContext)

    {
        // A template without an id gets a random GUID so the packet always has one.
        string id = Input.Id ?? RandomHelper.Guid();
        // Only the first entry Rates enumerates is used; with no rates FirstOrDefault returns a
        // default pair, so HourlyRate becomes 0.
        KeyValuePair<string, decimal> Rate = Input.Rates.FirstOrDefault();

        if (FlagOptions.IsEnabled(Include_TimeActivityTemplate, false))
        {
            yield return new Frame<TimeActivityTemplatePacket>
            {
                Original =
                {
                    Id = id,
                    Subject = Input.Subject,
                    HourlyRate = Rate.Value
                },
                Source = { Content = SerializeToString(Input) }
            }.Create();
        }
    }
}
