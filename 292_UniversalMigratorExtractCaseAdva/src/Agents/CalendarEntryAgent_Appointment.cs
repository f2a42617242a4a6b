/*
 * Turns each legacy appointment record into up to three storage frames: the calendar entry itself,
 * its link to a matter, and its participating user. Each frame is emitted only when its own
 * include flag is enabled, always in that order. All three share one derived entry id, so the
 * related-matter and participant rows point back at the entry.
 */
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents
{
    internal class CalendarEntryAgent_Appointment : Agent<Legacy.CalendarEntry_Appointment, global::UniversalMigrator.Agents.Include_Any>
    {
        /// <summary>
        /// Each of these required init-only flags gates exactly one yield below and is checked on
        /// its own. Any combination of the three frames can be produced per record, including none.
        /// </summary>
        public required global::UniversalMigrator.Agents.Include_CalendarEntry Include_CalendarEntry { protected get; init; }
        public required global::UniversalMigrator.Agents.Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
        public required global::UniversalMigrator.Agents.Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
        protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.CalendarEntry_Appointment Input, global::UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
        {
            // Derived once from the legacy key and reused both as each frame's own Id and as its
            // CalendarEntry.Id reference. This keeps the three packets joined on the same key.
            var Id = CalendarEntryId_Appointment(Input.Id);
            if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_CalendarEntry))
            {
                yield return new global::UniversalMigrator.Storage.Frame<global::UniversalMigrator.Storage.CalendarEntryPacket>
                {
                    // Both ends of the date range get the target time zone. The creator comes from
                    // Assigned_By, while the participant frame below uses Assigned_To, so the two
                    // may name different users.
                    Original =
                    {
                        Id = Id,
                        Subject = Input.Subject,
                        Description = global::UniversalMigrator.Storage.TextMember.FromText(Input.Description),
                        Date =
                        {
                            From = Input.Date_From.WithTimeZone(TargetTimeZone.Value),
                            Till = Input.Date_Till.WithTimeZone(TargetTimeZone.Value)
                        },
                        Created =
                        {
                            By = global::UniversalMigrator.Storage.PolymorphicIds.FromUser($"{Input.Assigned_By}")
                        }
                    }
                }.Create();
            }
            if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_CalendarEntryRelatedMatter))
            {
                yield return new global::UniversalMigrator.Storage.Frame<global::UniversalMigrator.Storage.CalendarEntryRelatedEntityPacket>
                {
                    // RelatedTo is tagged with the matter table, and the legacy MatterId is
                    // rendered as text for the id.
                    Original =
                    {
                        Id = Id,
                        CalendarEntry =
                        {
                            Id = Id
                        },
                        RelatedTo = global::UniversalMigrator.Storage.PolymorphicIds.From($"{Input.MatterId}", global::UniversalMigrator.Storage.MigrationDbContextTables.MatterPacket)
                    }
                }.Create();
            }
            if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_CalendarEntryParticipatingUser))
            {
                yield return new global::UniversalMigrator.Storage.Frame<global::UniversalMigrator.Storage.CalendarEntryParticipatingEntityPacket>
                {
                    // Only one participant frame is made per appointment, so reusing the entry id
                    // as the frame's own Id stays unique. The participant is tagged as a user,
                    // with Assigned_To as text.
                    Original =
                    {
                        Id = Id,
                        CalendarEntry =
                        {
                            Id = Id
                        },
                        Participant =
                        {
                            Type = global::UniversalMigrator.Storage.MigrationDbContextTables.UserPacket,
                            Id = $"{Input.Assigned_To}"
                        }
                    }
                }.Create();
            }
        }
    }
}
