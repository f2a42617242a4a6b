/*
 * Turns each docket event row into migration packets: a row with a start time becomes a calendar
 * entry with its related matter and participating users, and a row without one becomes a task
 * entry with its related matter and assigned users. Each packet kind is produced only when its
 * include switch is enabled, and packets are yielded lazily in the order entry, related matter,
 * then people. Extra people come from a cache keyed by docket id, merged with the row's own
 * assignee. Every packet from one row carries or references the same docket-derived id, which
 * links them back to the entry built from that row.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Frames;

namespace UniversalMigrator.Extract.TrialWorks.Agents
{
    internal class EventEntryAgent_Docket : Agent<EventEntry_Docket, Include_Any>
    {
        /// <summary>
        /// Each include switch is required at construction and is checked separately, so calendar
        /// or task entries can be emitted without their related records, or the reverse.
        /// </summary>
        public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
        public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
        public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
        public required Include_TaskEntry Include_TaskEntry { protected get; init; }
        public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
        public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
        /// <summary>
        /// Read by docket id for every row whose participant or assignee output is enabled.
        /// </summary>
        public required EventEntryAssignedToUser_DocketAssignedTo_Cache_ByDocketId AllAttendees { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(EventEntry_Docket Input, QueryExtractorInputContext InputContext)
        {
            // Computed once per row: it is the entry id, the related-matter record id (one per
            // entry) and the prefix of every per-user record id.
            string Id_TaskEntry = Id_TaskEntry_Docket(Input.Id);

            // A non-null start is what selects the calendar path; rows without one fall through to
            // the task path.
            if (Input.Start is not null)
            {
                if (Include_CalendarEntry.IsEnabled())
                {
                    // The end is start plus one hour in the target zone, so a start of 09:00 gives
                    // From 09:00 and Till 10:00.
                    DateTimeOffset? ExpectedStart = Input.Start.WithTimeZone(TargetTimeZone.Value);
                    DateTimeOffset? ExpectedEnd = ExpectedStart + TimeSpans.OneHour; // Assumption. TW does not record the end of the CalendarEntry.

                    var CalendarEntry = new Frame<CalendarEntryPacket>()
                    {
                        Original =
                        {
                            Id = Id_TaskEntry,

                            Subject = Input.Subject,
                            Description = TextMember.FromText(Input.Description),

                            Date =
                            {
                                From = ExpectedStart,
                                Till = ExpectedEnd,
                            },
                        },
                    }.Create();

                    yield return CalendarEntry;
                }

                if (Include_CalendarEntryRelatedMatter.IsEnabled())
                {
                    string Id_Matter = Id_Matter_CaseTable(Input.MatterId_CaseTable);

                    var CalendarEntryRelatedEntity = new Frame<CalendarEntryRelatedEntityPacket>()
                    {
                        Original =
                        {
                            Id = Id_TaskEntry,
                            CalendarEntry = { Id = Id_TaskEntry },
                            RelatedTo = PolymorphicIds.From(Id_Matter, MigrationDbContextTables.MatterPacket),
                        },
                    }.CreateIfValid();

                    yield return CalendarEntryRelatedEntity;
                }

                if (Include_CalendarEntryParticipatingUser.IsEnabled())
                {
                    // The set merges cached assignees with the row's own AssignedTo, so a user
                    // found in both yields one participant; e.g. cache {A, B} plus AssignedTo A
                    // gives {A, B}.
                    ISet<string> Attendees = AllAttendees.ByIds[Input.Id].Select(x => x.AssignedTo).ToHashSet();
                    Attendees.Add(Input.AssignedTo);

                    // The set is filtered through WhereIsNotBlank before any packet is built.
                    foreach (string Attendee in Attendees.WhereIsNotBlank())
                    {
                        // The id pairs the entry id with the user, giving one distinct record per
                        // entry and user.
                        var CalendarEntryParticipatingEntity = new Frame<CalendarEntryParticipatingEntityPacket>()
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(Id_TaskEntry, Attendee),
                                CalendarEntry = { Id = Id_TaskEntry_Docket(Input.Id) },
                                Participant = { Type = MigrationDbContextTables.UserPacket, Id = Attendee },
                            },
                        }.CreateIfValid();

                        yield return CalendarEntryParticipatingEntity;
                    }
                }
            }
            else
            {
                if (Include_TaskEntry.IsEnabled())
                {
                    // The stage follows IsComplete alone, and Completed_At is copied without the
                    // time-zone conversion used for start times.
                    var TaskEntry = new Frame<TaskEntryPacket>()
                    {
                        Original =
                        {
                            Id = Id_TaskEntry,
                            Stage = Input.IsComplete ? TaskEntryPacketStage.Closed : TaskEntryPacketStage.Open,

                            Subject = Input.Subject,
                            Description = TextMember.FromText(Input.Description),

                            Completed = { At = Input.Completed_At },
                            Due = { At = Input.Start?.WithTimeZone(TargetTimeZone.Value) },
                        },
                    }.Create();

                    yield return TaskEntry;
                }

                if (Include_TaskEntryRelatedMatter.IsEnabled())
                {
                    string Id_Matter = Id_Matter_CaseTable(Input.MatterId_CaseTable);

                    var TaskEntryRelated = new Frame<TaskEntryRelatedEntityPacket>()
                    {
                        Original =
                        {
                            Id = Id_TaskEntry,
                            TaskEntry = { Id = Id_TaskEntry },
                            RelatedTo = PolymorphicIds.From(Id_Matter, MigrationDbContextTables.MatterPacket),
                        },
                    }.CreateIfValid();

                    yield return TaskEntryRelated;
                }

                if (Include_TaskEntryAssignedToUser.IsEnabled())
                {
                    // Same merge and de-duplication as the calendar participants, but each user is
                    // emitted as a task assignee.
                    ISet<string> Attendees = AllAttendees.ByIds[Input.Id].Select(x => x.AssignedTo).ToHashSet();
                    Attendees.Add(Input.AssignedTo);

                    foreach (string Attendee in Attendees.WhereIsNotBlank())
                    {
                        // As with participants, the id joins entry id and user so repeated rows
                        // for one task do not collide across users.
                        var TaskEntryAssignedToEntity = new Frame<TaskEntryAssignedToEntityPacket>()
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(Id_TaskEntry, Attendee),
                                TaskEntry = { Id = Id_TaskEntry_Docket(Input.Id) },
                                AssignedTo = PolymorphicIds.FromUser(Attendee)
                            },
                        }.CreateIfValid();

                        yield return TaskEntryAssignedToEntity;
                    }
                }
            }
        }
    }
}
