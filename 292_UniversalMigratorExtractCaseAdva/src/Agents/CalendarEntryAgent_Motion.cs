/*
 * Converts each legacy motion record into up to three migration packets: a calendar entry, a link
 * from that entry to its matter, and a participating-user link. Each packet is produced only when
 * its own include switch is enabled. All three share one id derived from the motion's id, and the
 * two link packets reference the entry through it.
 */
using System.Collections.Immutable;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

internal class CalendarEntryAgent_Motion : Agent<CalendarEntry_Motion, Include_Any>
{
    /// <summary>
    /// Each required switch gates exactly one of the packets yielded in ConvertItemAsync,
    /// independently of the others.
    /// </summary>
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }

    protected override async IAsyncEnumerable<Object> ConvertItemAsync(CalendarEntry_Motion Input, QueryExtractorInputContext InputContext)
    {
        // This id is both each packet's own id and the calendar-entry reference in the link
        // packets. That is what ties them together even when the entry packet itself is switched
        // off.
        var Id = CalendarEntryId_Motion(Input.Id);
        if (Include_CalendarEntry.IsEnabled())
        {
            // The map is rebuilt for every record. Motion types with no entry here fall through to
            // an empty string below and are dropped.
            var Map = new[]
            {
                (MotionType.RequestForHearing, CaseAdvantageTranslationTable_MotionType.Subject_RequestForHearing),
                (MotionType.HearingUnderSection19b, CaseAdvantageTranslationTable_MotionType.Subject_HearingUnderSection19b),
                (MotionType.HearingUnderSection8a, CaseAdvantageTranslationTable_MotionType.Subject_HearingUnderSection8a),
                (MotionType.PenalityUnderSection19k, CaseAdvantageTranslationTable_MotionType.Subject_PenalityUnderSection19k),
                (MotionType.PenalityUnderSection19l, CaseAdvantageTranslationTable_MotionType.Subject_PenalityUnderSection19l),
                (MotionType.ConsolidationOfCases, CaseAdvantageTranslationTable_MotionType.Subject_ConsolidationOfCases),
                (MotionType.ReinstatementOfCases, CaseAdvantageTranslationTable_MotionType.Subject_ReinstatementOfCases),
                (MotionType.ChangeOfVenue, CaseAdvantageTranslationTable_MotionType.Subject_ChangeOfVenue),
                (MotionType.PetitionForFeesUnderSection16, CaseAdvantageTranslationTable_MotionType.Subject_PetitionForFeesUnderSection16),
                (MotionType.PetitionForFeesUnderSection16a, CaseAdvantageTranslationTable_MotionType.Subject_PetitionForFeesUnderSection16a),
                (MotionType.DismissalOfAttorney, CaseAdvantageTranslationTable_MotionType.Subject_DismissalOfAttorney),
                (MotionType.WithdrawalOfAttorney, CaseAdvantageTranslationTable_MotionType.Subject_WithdrawalOfAttorney),
                (MotionType.Other, CaseAdvantageTranslationTable_MotionType.Subject_Other),
            }
                .ToImmutableDictionary(x => x.Item1, x => x.Item2);

            // The subject keeps the order of Input.Types and does not remove duplicates. For
            // example, [ConsolidationOfCases, ChangeOfVenue] gives those two subject texts joined
            // with Separator.Dash, and the same type listed twice appears twice.
            var Subject = Input.Types.Select(x => Map.TryGetValue(x) ?? "").WhereIsNotBlank().JoinSeparator(Separator.Dash);
            // Empty Types, or only unmapped types, leave the subject blank, so the default subject
            // is used instead.
            if (Subject.IsBlank()) Subject = CaseAdvantageTranslationTable_MotionType.Subject_Default;

            // Only the start of the date range is set, converted into TargetTimeZone.Value. The
            // creator is identified by Created_By formatted as a string.
            Frame<CalendarEntryPacket> Item = new()
            {
                Original =
                {
                    Id = Id,
                    Subject = Subject,
                    Description = TextMember.FromText(Input.Description),
                    Date =
                    {
                        From = Input.Date.WithTimeZone(TargetTimeZone.Value),
                    },
                    Created =
                    {
                        By = PolymorphicIds.FromUser($"{Input.Created_By}"),
                    },
                },
            };

            yield return Item.Create();
        }

        if (Include_CalendarEntryRelatedMatter.IsEnabled())
        {
            // The matter id is formatted as text and paired with the matter table, so the
            // polymorphic reference resolves to a matter packet.
            var Value = $"{Input.MatterId}";
            var Type = MigrationDbContextTables.MatterPacket;

            Frame<CalendarEntryRelatedEntityPacket> Item = new()
            {
                Original =
                {
                    Id = Id,
                    CalendarEntry = { Id = Id },
                    RelatedTo = PolymorphicIds.From(Value, Type),
                },
            };

            yield return Item.Create();
        }

        if (Include_CalendarEntryParticipatingUser.IsEnabled())
        {
            // The creator is the entry's only participant, using the same Created_By value that
            // was recorded as the creator above.
            Frame<CalendarEntryParticipatingEntityPacket> Item = new()
            {
                Original =
                {
                    Id = Id,
                    CalendarEntry = { Id = Id },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = $"{Input.Created_By}",
                    },
                },
            };

            yield return Item.Create();
        }
    }
}
