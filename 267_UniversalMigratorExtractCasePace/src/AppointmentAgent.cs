/*
 * Turns each appointment from the case pacer API query into calendar packets for migration
 * storage. GetItemsAsync streams appointments straight from the query, and ConvertItemAsync yields
 * up to three kinds of frames per appointment, each gated by its own include flag: the calendar
 * entry itself, its link to a related matter, and one category participation per appointment
 * category field. Frames from one appointment share one calendar entry id, so the link frames
 * point at the entry frame.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePacer;
using UniversalMigrator.Connectivity.CasePacer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePacer.Agents;

internal class AppointmentAgent : Agent<AppointmentJson, Include_Any>
{
    /// <summary>
    /// Source of appointments, returned as-is by GetItemsAsync, so the query itself is enumerated
    /// as the item stream.
    /// </summary>
    public required AppointmentApiQuery Cache { protected get; init; }
    /// <summary>
    /// Each include flag gates one of the three blocks in ConvertItemAsync; when a flag is
    /// disabled, that block yields nothing.
    /// </summary>
    public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }

    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }

    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(AppointmentJson Input, QueryExtractorInputContext InputContext,
        AgentContext AgentContext)
    {
        string CalendarEntryId = AgentHelpers.GetAppointmentEventType1Id(Input.Id);
        // Table name used as the participant type, marking the participant of each category link
        // as a calendar entry.
        string CalendarEntryParticipating = MigrationDbContextTables.CalendarEntryPacket;

        if (FlagOptions.IsEnabled(Include_CalendarEntry))
        {
            // StartTime is parsed as an XML duration, so PT9H30M becomes 9:30, and a blank value
            // leaves midnight. A null StartDate makes both computed times null through lifted
            // arithmetic.
            DateTimeOffset? StartDate = Input.StartDate;
            TimeSpan StartTime = TimeSpan.Zero;
            if (Input.StartTime.IsNotBlank())
                StartTime = XmlConvert.ToTimeSpan(Input.StartTime);
            
            DateTimeOffset? StartDateTime = StartDate + StartTime;
            // For example, a start at 9:30 with 45 minutes gives an end at 10:15; a missing
            // duration makes the end equal the start.
            DateTimeOffset? EndDateTime = StartDateTime + TimeSpan.FromMinutes(Input.DurationInMinutes ?? 0);
            
            Frame<CalendarEntryPacket> ToWrite = new()
            {
                Original =
                {
                    Id = CalendarEntryId,
                    Subject = Input.Subject ?? string.Empty,
                    Location = Input.Location ?? string.Empty,
                    Date = { From = StartDateTime, Till = EndDateTime }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            };
            
            yield return ToWrite.WithMeta(Input).Create();
        }

        // The only candidate is the lawsuit id typed as a matter; FirstValidOrBlank returns that
        // pair or a blank one, and the frame goes through CreateIfValid.
        if (FlagOptions.IsEnabled(Include_CalendarEntryRelatedMatter))
        {
            (string RelatedToId, string RelatedToType) = PolymorphicIds.FirstValidOrBlank([
                (AgentHelpers.GetLawSuitId(Input.LawSuitId), MigrationDbContextTables.MatterPacket)
            ]);
            
            // Its Id equals the entry id, so each appointment gives at most one related-entity
            // frame.
            Frame<CalendarEntryRelatedEntityPacket> ToWrite = new()
            {
                Original =
                {
                    Id = CalendarEntryId,
                    CalendarEntry = { Id = CalendarEntryId },
                    RelatedTo = PolymorphicIds.From(RelatedToId, RelatedToType)
                }
            };
            
            yield return ToWrite.CreateIfValid();
        }
        
        if (FlagOptions.IsEnabled(Include_CalendarEntryCategoryParticipatingCalendarEntry))
        {
            (string CalendarEntryCategoryId, string CalendarEntryCategoryType) [] CalendarEntryCategoryOptions = [
                ("AppointmentType", AgentHelpers.GetAppointmentTypeId(Input.AppointmentTypeId)),
                ("AppointmentTypeCustom", AgentHelpers.GetAppointmentTypeCustomId(Input.AppointmentTypeCustomId)),
                ("AppointmentEventType1", AgentHelpers.GetAppointmentEventType1Id(Input.AppointmentEventType1Id)),
                ("AppointmentEventType2", AgentHelpers.GetAppointmentEventType2Id(Input.AppointmentEventType2Id))
            ];

            foreach ((string CategoryId, string CategoryType) in CalendarEntryCategoryOptions)
            {
                // The id aggregates the entry id with the label, keeping the four frames for one
                // appointment distinct; the converted id becomes the category id.
                Frame<CalendarEntryCategoryParticipatingEntityPacket> ToWrite = new()
                {
                    Original =
                    {
                        Id = Frame.AggregateId([CalendarEntryId, CategoryId]),
                        CalendarEntryCategory = { Id = CategoryType },
                        Participant = { Type = CalendarEntryParticipating, Id = CalendarEntryId }
                    }
                };

                yield return ToWrite.CreateIfValid();
            }
        }
    }

    /// <summary>
    /// The cancellation token is not passed on to the query.
    /// </summary>
    protected override IAsyncEnumerable<AppointmentJson> GetItemsAsync(CancellationToken Token) => Cache;
}
