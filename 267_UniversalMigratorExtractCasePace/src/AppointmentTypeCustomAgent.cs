/*
 * Turns each custom appointment type record from the injected query into at most one calendar
 * entry category packet, produced only while the calendar entry category include is enabled.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePacer;
using UniversalMigrator.Connectivity.CasePacer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePacer.Agents;

class AppointmentTypeCustomAgent : Agent<AppointmentTypeCustomJson, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

    public required AppointmentTypeCustomApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(AppointmentTypeCustomJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        // The cast reads the key through the IdRecord<long> view of the record, so the long Id
        // defined there is the one converted.
        var Id = AgentHelpers.GetAppointmentTypeCustomId(((IdRecord<long>)Input).Id);

        if (Include_CalendarEntryCategory.IsEnabled(false))
        {
            // Name becomes the subject, or the placeholder subject when it is null, and Source
            // keeps the serialized record and its view link.
            var CalendarEntryCategory = new Frame<CalendarEntryCategoryPacket> {
               Original = { Id = Id, Subject = Input.Name ?? NotYetImplemented.Subject },
                 Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) }
            };

            yield return CalendarEntryCategory.WithMeta(Input).Create();
        }
    }

    protected override IAsyncEnumerable<AppointmentTypeCustomJson> GetItemsAsync(CancellationToken Token) => Cache;
}
