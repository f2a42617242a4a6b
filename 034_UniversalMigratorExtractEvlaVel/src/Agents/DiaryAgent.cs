/*
 * Converts one legacy diary row into zero or more migration packets, and the packet kinds depend
 * on the row's diary type. The type is first mapped to a note, task or calendar target. Each
 * target then yields its main packet and, for tasks and calendar entries, link packets to the
 * matter and the user. Every packet, links included, reuses the same derived diary id, so the
 * links point back at the entry built from the same row. Each packet kind is gated by its own
 * include option.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.EvlaVel.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.EvlaVel.Agents
{
    using static FlagOptions;

    /// <summary>
    /// DiaryAgent.
    /// </summary>
    internal class DiaryAgent : Agent <Diary, Include_Any>
    {
        /// <summary>
        /// Each option gates one packet kind on its own, so a task's matter link can be emitted
        /// even when the task packet itself is disabled.
        /// </summary>
        public required Include_MatterNote                   Include_MatterNote                   { protected get; init; }
        public required Include_TaskEntry                    Include_TaskEntry                    { protected get; init; }
        public required Include_TaskEntryRelatedMatter       Include_TaskEntryRelatedMatter       { protected get; init; }
        public required Include_TaskEntryAssignedToUser      Include_TaskEntryAssignedToUser      { protected get; init; }
        public required Include_CalendarEntry                Include_CalendarEntry                { protected get; init; }
        public required Include_CalendarEntryRelatedMatter   Include_CalendarEntryRelatedMatter   { protected get; init; }
        public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

        protected override async IAsyncEnumerable< object > ConvertItemAsync( Diary Input, QueryExtractorInputContext InputContext )
        {
            // Gives the async iterator an await; the body does no real asynchronous work.
            await Task.CompletedTask;

            // The derived id is the key of the main packet and the reference held by every link
            // packet below.
            string  diaryId         = DiaryId( Input.Id );
            string  matterId        = Input.MatterId;
            DateTime createdDateTime = Input.Created_At;
            string  subject         = Input.Subject;
            // Description and Notes are merged after WhereIsNotBlank drops blank values, so a row
            // with only Notes set yields just the Notes text.
            string  description     = new[] { Input.Description, Input.Notes }.WhereIsNotBlank().JoinLine();
            string  userId          = Input.UserId;
            DateTime date           = Input.Date;
            string  location        = Input.Location;
            // Tasks take their due date from Date_Due, whereas notes use Date and calendar entries
            // use Date_From and Date_Till.
            DateTime taskDueDate     = Input.Date_Due;

            // Several legacy types collapse onto one target, for example Reminder and Date_Court
            // both become tasks. Communication types and any unmapped type match none of the
            // branches below, so they yield nothing.
            DiaryAgentOutput output = Input.Type switch
            {
                DiaryType.Action         => DiaryAgentOutput.TaskEntry,
                DiaryType.Action_Fixed_Date => DiaryAgentOutput.TaskEntry,
                DiaryType.Appointment    => DiaryAgentOutput.CalendarEntry,
                DiaryType.Note           => DiaryAgentOutput.MatterNote,
                DiaryType.Reminder       => DiaryAgentOutput.TaskEntry,
                DiaryType.Communication_Email => DiaryAgentOutput.Communication,
                DiaryType.Communication_Phone => DiaryAgentOutput.Communication,
                DiaryType.Dictation          => DiaryAgentOutput.MatterNote,
                DiaryType.Document_Signed    => DiaryAgentOutput.MatterNote,
                DiaryType.Date_Statute       => DiaryAgentOutput.TaskEntry,
                DiaryType.Date_Critical      => DiaryAgentOutput.TaskEntry,
                DiaryType.Date_Court         => DiaryAgentOutput.TaskEntry,
                DiaryType.Communication_PostalMail => DiaryAgentOutput.Communication,
                DiaryType.CheckRequest       => DiaryAgentOutput.MatterNote,
                DiaryType.PhotoId            => DiaryAgentOutput.MatterNote,
                DiaryType.OtherId            => DiaryAgentOutput.MatterNote,
                DiaryType.CorporateId        => DiaryAgentOutput.MatterNote,
                DiaryType.Communication_Sms  => DiaryAgentOutput.Communication,
                _ => DiaryAgentOutput.Unknown
            };

            // A note hangs under its matter through Parent, and the row's user is recorded as the
            // last updater.
            if ( output == DiaryAgentOutput.MatterNote && Include_MatterNote.IsEnabled() )
            {
                Frame <NotePacket> Frame = new
                ()
                {
                    Original =
                    {
                        Id = diaryId,
                        Subject = subject,
                        Description = TextMember.FromText(description),
                        Date = date,
                        Parent = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
                        Created = { At = createdDateTime },
                        Updated = { By = PolymorphicIds.FromUser(userId) }
                    }
                };

                // A note packet is yielded only when CreateIfValid returns a value; otherwise the
                // note is silently skipped.
                if ( Frame.CreateIfValid() is { } Valid ) 
                    yield return Valid;
            }

            // Completion of the legacy row maps to Complete, and every other row maps to
            // InProgress.
            if ( output == DiaryAgentOutput.TaskEntry && Include_TaskEntry.IsEnabled() )
            {
                Frame <TaskEntryPacket> den = new
                ()
                {
                    Original =
                    {
                        Id = diaryId,
                        Stage = Input.IsComplete ? TaskEntryPacketStage.Complete : TaskEntryPacketStage.InProgress,
                        Subject = subject,
                        Description = TextMember.FromText(description),
                        Due = { At = taskDueDate },
                    }
                };
                
                // The task packet goes through Create rather than CreateIfValid, so no null check
                // guards it.
                yield return den.Create();
            }

            // The link packet's own Id equals diaryId, and TaskEntry.Id also equals diaryId, which
            // ties the link to the task built above.
            if ( output == DiaryAgentOutput.TaskEntry && Include_TaskEntryRelatedMatter.IsEnabled() )
            {
                Frame <TaskEntryRelatedEntityPacket> Frame = new
                ()
                {
                    Original =
                    {
                        Id = diaryId,
                        TaskEntry = { Id = diaryId },
                        RelatedTo = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket)
                    }
                };

                if ( Frame.CreateIfValid() is { } Valid ) 
                    yield return Valid;
            }

            // Assigns the task to the diary row's user, with the user id wrapped by
            // PolymorphicIds.FromUser.
            if ( output == DiaryAgentOutput.TaskEntry && Include_TaskEntryAssignedToUser.IsEnabled() )
            {
                Frame <TaskEntryAssignedToEntityPacket> Frame = new
                ()
                {
                    Original =
                    {
                        Id = diaryId,
                        TaskEntry = { Id = diaryId },
                        AssignedTo = PolymorphicIds.FromUser(userId),
                    }
                };

                if ( Frame.CreateIfValid() is { } Valid ) 
                    yield return Valid;
            }

            if ( output == DiaryAgentOutput.CalendarEntry && Include_CalendarEntry.IsEnabled() )
            {
                // Calendar packets use Date_From and Date_Till for their span instead of the
                // single Date value.
                Frame <CalendarEntryPacket> Frame = new
                ()
                {
                    Original =
                    {
                        Id = diaryId,
                        Subject = subject,
                        Description = TextMember.FromText(description),
                        Location = location,
                        Date = { From = Input.Date_From, Till = Input.Date_Till }
                    }
                };

                // Like the task packet, the calendar packet is yielded through Create with no
                // validity check.
                yield return Frame.Create();
            }

            // Links the calendar entry to its matter with the same matter reference the note and
            // task links use.
            if ( output == DiaryAgentOutput.CalendarEntry && Include_CalendarEntryRelatedMatter.IsEnabled() )
            {
                Frame <CalendarEntryRelatedEntityPacket> Frame = new
                ()
                {
                    Original =
                    {
                        Id = diaryId,
                        CalendarEntry = { Id = diaryId },
                        RelatedTo = PolymorphicIds.From(Id: matterId, Type: MigrationDbContextTables.MatterPacket)
                    }
                };

                if ( Frame.CreateIfValid() is { } Valid ) 
                    yield return Valid;
            }

            if ( output == DiaryAgentOutput.CalendarEntry && Include_CalendarEntryParticipatingUser.IsEnabled() )
            {
                // The participant is built directly from UserPacket and the user id, rather than
                // through PolymorphicIds.FromUser as the task assignment is.
                Frame <CalendarEntryParticipatingEntityPacket> Frame = new
                ()
                {
                    Original =
                    {
                        Id = diaryId,
                        CalendarEntry = { Id = diaryId },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = userId
                        }
                    }
                };

                if ( Frame.CreateIfValid() is { } Valid ) 
                    yield return Valid;
            }
        }
    }
}
