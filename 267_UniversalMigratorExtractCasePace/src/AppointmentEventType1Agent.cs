/*
 * Turns each appointment event type from the case pacer API query into a calendar entry category
 * packet when the category include flag is enabled. GetItemsAsync streams items straight from the
 * query, and ConvertItemAsync yields at most one frame per item, with the type name as subject
 * plus the serialized source and its view link.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePacer;
using UniversalMigrator.Connectivity.CasePacer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePacer.Agents;

internal class AppointmentEventType1Agent : Agent<AppointmentEventType1Json, Include_Any>
{
    public required AppointmentEventType1ApiQuery Cache { protected get; init; }
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(AppointmentEventType1Json Input, QueryExtractorInputContext InputContext,
        AgentContext AgentContext)
    {
        // Built with the same helper AppointmentAgent applies to an appointment's event type 1
        // field, so these category ids match the ids its participation frames reference.
        string CalendarEntryCategoryId = AgentHelpers.GetAppointmentEventType1Id(Input.Id);
        
        if (FlagOptions.IsEnabled(Include_CalendarEntryCategory))
        {
            Frame<CalendarEntryCategoryPacket> ToWrite = new()
            {
                Original =
                {
                    Id = CalendarEntryCategoryId,
                    Subject = Input.AppointmentEventTypeName ?? string.Empty
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            };

            yield return ToWrite.WithMeta(Input).Create();
        }
    }
    
    protected override IAsyncEnumerable<AppointmentEventType1Json> GetItemsAsync(CancellationToken Token) => Cache;
}
