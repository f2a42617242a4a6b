/*
 * Turns each appointment event subtype record from the injected query into at most one calendar
 * entry category packet. Items come straight from Cache, and a record yields a packet only while
 * the calendar entry category include is enabled; otherwise it yields nothing.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePacer;
using UniversalMigrator.Connectivity.CasePacer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePacer.Agents;

class AppointmentEventType2Agent : Agent<AppointmentEventType2Json, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

    public required AppointmentEventType2ApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(AppointmentEventType2Json Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        var Id = AgentHelpers.GetAppointmentEventType2Id(Input.Id);

        if (Include_CalendarEntryCategory.IsEnabled(false))
        {
            // The subject falls back to the placeholder subject when the subtype name is null, and
            // Source keeps the serialized record with its view link.
            var CalendarEntryCategory = new Frame<CalendarEntryCategoryPacket> {
               Original = { Id = Id, Subject = Input.AppointmentEventSubTypeName ?? NotYetImplemented.Subject },
                 Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) }
            };

            yield return CalendarEntryCategory.WithMeta(Input).Create();
        }
    }

    protected override IAsyncEnumerable<AppointmentEventType2Json> GetItemsAsync(CancellationToken Token) => Cache;
}
