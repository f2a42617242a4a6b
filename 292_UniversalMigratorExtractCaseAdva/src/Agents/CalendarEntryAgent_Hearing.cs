/*
 * Turns each legacy hearing record into up to three storage frames: the calendar entry, its
 * related matter and its participating user. Each is gated by its own include flag and emitted in
 * that order under one shared derived id. Unlike appointments, a hearing has no stored subject.
 * The subject is built from the hearing's type list mapped to localized labels, and only a start
 * date is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents
{
    internal class CalendarEntryAgent_Hearing : Agent<Legacy.CalendarEntry_Hearing, global::UniversalMigrator.Agents.Include_Any>
    {
        public required global::UniversalMigrator.Agents.Include_CalendarEntry Include_CalendarEntry { protected get; init; }
        public required global::UniversalMigrator.Agents.Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
        public required global::UniversalMigrator.Agents.Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
        protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.CalendarEntry_Hearing Input, global::UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
        {
            // Shared by all three frames as the entry key and as the back-reference from the
            // matter and participant links.
            var Id = CalendarEntryId_Hearing(Input.Id);
            if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_CalendarEntry))
            {
                // Maps each legacy hearing type to its localized label. Other reuses the generic
                // Other label rather than a hearing-specific one.
                var Map = new Dictionary<Legacy.HearingType, string>
                {
                    { Legacy.HearingType.Standard, UniversalMigrator.LocalizationExtensions._.HearingType_Standard() },
                    { Legacy.HearingType._19cHearing, UniversalMigrator.LocalizationExtensions._.HearingType_19cHearing() },
                    { Legacy.HearingType._8aHearing, UniversalMigrator.LocalizationExtensions._.HearingType_8aHearing() },
                    { Legacy.HearingType.StatusHearing, UniversalMigrator.LocalizationExtensions._.HearingType_StatusHearing() },
                    { Legacy.HearingType.CloseProofs, UniversalMigrator.LocalizationExtensions._.HearingType_CloseProofs() },
                    { Legacy.HearingType.OralArguments, UniversalMigrator.LocalizationExtensions._.HearingType_OralArguments() },
                    { Legacy.HearingType.Other, UniversalMigrator.LocalizationExtensions._.Other() }
                }.ToImmutableDictionary();
                // Each type in Input.Types is looked up in the map, blank results are dropped, and
                // the rest are joined with spaces in input order. For example, Types = [Standard,
                // OralArguments] gives the Standard label, a space, then the OralArguments label.
                var Subject = Input.Types.Select(x => Map.TryGetValue(x)).WhereIsNotBlank().JoinSeparator(Separator.Space);
                // If the type list is empty, or every lookup came back blank, the subject falls
                // back to the generic hearing label so the entry never gets a blank subject.
                if (Subject.IsBlank())
                {
                    Subject = UniversalMigrator.LocalizationExtensions._.HearingType();
                }
                yield return new global::UniversalMigrator.Storage.Frame<global::UniversalMigrator.Storage.CalendarEntryPacket>
                {
                    // Only Date.From is set, because the record carries a single date. Created.By
                    // comes from Created_By.
                    Original =
                    {
                        Id = Id,
                        Subject = Subject,
                        Description = global::UniversalMigrator.Storage.TextMember.FromText(Input.Description),
                        Date =
                        {
                            From = Input.Date.WithTimeZone(TargetTimeZone.Value)
                        },
                        Created =
                        {
                            By = global::UniversalMigrator.Storage.PolymorphicIds.FromUser($"{Input.Created_By}")
                        }
                    }
                }.Create();
            }
            if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_CalendarEntryRelatedMatter))
            {
                yield return new global::UniversalMigrator.Storage.Frame<global::UniversalMigrator.Storage.CalendarEntryRelatedEntityPacket>
                {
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
            // The participant is the same Created_By user recorded as the creator above, tagged as
            // a user with its id rendered as text. Its frame Id reuses the entry id, since only
            // one participant frame is made per hearing.
            if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_CalendarEntryParticipatingUser))
            {
                yield return new global::UniversalMigrator.Storage.Frame<global::UniversalMigrator.Storage.CalendarEntryParticipatingEntityPacket>
                {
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
                            Id = $"{Input.Created_By}"
                        }
                    }
                }.Create();
            }
        }
    }
}
