/*
 * Turns each cached HubSpot meeting record into migration frames: one calendar-entry frame with
 * subject, description, location, time span, created and updated details and the serialized source
 * record, plus one participating-user frame per distinct owner or attendee id. Each kind of frame
 * is yielded only when its include option is enabled, so either can be switched off on its own.
 * All frames for a meeting share its calendar entry id, which links the participant frames to
 * their entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.HubSpot.Caching;

namespace UniversalMigrator.Extract.HubSpot.Agents;

internal class MeetingAgent : Agent<MeetingJson, Include_Any>
{
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    public required MeetingDataCache Cache { protected get; init; }

    /// <summary>
    /// Because this yields lazily, a meeting's entry frame comes before its participant frames, and
    /// with both options disabled the meeting yields nothing.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(MeetingJson Input, QueryExtractorInputContext InputContext)
    {
        // Computed once and reused as the entry's own id and as the parent id in every participant
        // frame.
        var CalendarEntryId = GetMeetingId(Input.Id);

        if (FlagOptions.IsEnabled(Include_CalendarEntry))
        {
            yield return new Frame<CalendarEntryPacket>
            {
                Original =
                {
                    Id = CalendarEntryId,
                    Subject = GetString(Input, CustomProperties.Meeting_Subject),
                    Description = TextMember.FromHtml(GetString(Input, CustomProperties.Meeting_Description)),
                    Location = GetString(Input, CustomProperties.Meeting_Location),
                    Date =
                    {
                        From = GetDateTimeOffset(Input, CustomProperties.Meeting_Date_From),
                        Till = GetDateTimeOffset(Input, CustomProperties.Meeting_Date_Till),
                    },
                    Created =
                    {
                        At   = Input.CreatedAt,
                        By   = PolymorphicIds.FromUser(GetCreatedBy(Input)),
                    },
                    Updated =
                    {
                        At   = Input.UpdatedAt,
                        By   = PolymorphicIds.FromUser(GetUpdatedBy(Input)),
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                },
            }.CreateIfValid();
        }

        if (FlagOptions.IsEnabled(Include_CalendarEntryParticipatingUser))
        {
            foreach(var OwnerId in GetUserParticipants(Input))
            {
                // Composite key of meeting and user, so each pairing gets its own id; the
                // participant ids are already deduplicated, so no pairing can repeat.
                var Id = Frame.AggregateId(CalendarEntryId, GetOwnerId(OwnerId));

                yield return new Frame<CalendarEntryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Id,
                        CalendarEntry =
                        {
                            Id = CalendarEntryId,
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = GetOwnerId(OwnerId),
                        },
                    },
                }.CreateIfValid();
            }
        }
    }

    /// <summary>
    /// Combines the record's owner id with its attendee owner ids; ToHashSet collapses repeats, so
    /// an owner whose id also appears among the attendees produces one participant, not two.
    /// </summary>
    static HashSet<string> GetUserParticipants(MeetingJson Input)
    {
        var Output = new List<string> {
                GetString(Input, CustomProperties.Object_OwnerId),
            };
        Output.Add(GetString(Input, CustomProperties.Meeting_Attendee_Owner_Ids).SplitSemicolon(StringSplitOptions.RemoveEmptyEntries));

        return Output.WhereIsNotBlank().ToHashSet();
    }
    /// <summary>
    /// The cache is itself the async sequence the base agent walks, so nothing is enumerated here.
    /// </summary>
    protected override IAsyncEnumerable<MeetingJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
