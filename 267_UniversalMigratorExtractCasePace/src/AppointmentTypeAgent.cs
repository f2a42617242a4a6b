/*
 * Turns each appointment type record from the injected query into at most one calendar entry
 * category packet, which carries the converted Id and type name beside the serialized source
 * record.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePacer;
using UniversalMigrator.Connectivity.CasePacer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePacer.Agents;

class AppointmentTypeAgent : Agent<AppointmentTypeJson, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

    public required AppointmentTypeApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(AppointmentTypeJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        var Id = AgentHelpers.GetAppointmentTypeId(Input.Id);

        // While this include is off, the record produces no output at all.
        if (Include_CalendarEntryCategory.IsEnabled(false))
        {
            // A null AppointmentTypeName is replaced by the placeholder subject before the packet
            // is built with the record's metadata.
            var CalendarEntryCategory = new Frame<CalendarEntryCategoryPacket> {
               Original = { Id = Id, Subject = Input.AppointmentTypeName ?? NotYetImplemented.Subject },
                 Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) }
            };

            yield return CalendarEntryCategory.WithMeta(Input).Create();
        }
    }

    protected override IAsyncEnumerable<AppointmentTypeJson> GetItemsAsync(CancellationToken Token) => Cache;
}
