/*
 * Schedules the final hearing no earlier than 61 days plus any court_delay_days after filing. In
 * the Defer continuation, the judge's Wisdom roll against 5 chooses between a correction and a
 * signed decree. A correction adds a Revised version to Input_Decree, lowers ClientSatisfaction
 * and leads to OnCorrectionsRequired. Success records the signed decree and the exemplification
 * charge and leads to OnDecreeSigned.
 */
using UniversalMigrator.Extract.Simulation.AI.Properties;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI
{
    /// <summary>
    /// Stepparent Adoption → Uncontested: waits out the consent and placement clock — at least 61 days after filing,
    /// plus any court delay — then hears the final uncontested hearing and signs the decree, or sends the decree back
    /// for corrections.
    /// </summary>
    public class FinalHearingStep : ScenarioStep
    {
        /// <summary>
        /// DraftDecreeStep sets this through Hand. It must be non-null before the corrections
        /// branch runs.
        /// </summary>
        public DocumentFile Input_Decree { get; set; }

        public ScenarioStep OnDecreeSigned { get; set; }
        public ScenarioStep OnCorrectionsRequired { get; set; }

        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
            var judge = matter.Assign(ContactRoles.Judge);

            var delay = (double)(matter.Field(FileFacts.court_delay_days)?.Amount ?? 0);
            // Without a recorded FiledOn, the count starts from now. Example: a filing on day 0
            // with court_delay_days of 10 gives an earliest hearing on day 71.
            var eligibleOn = (matter.FiledOn ?? matter.Firm.Clock.Now).AddDays(61 + delay);

            var checkFiling = matter.Field(FileFacts.out_of_state_relation)?.Text == OutOfStateRelationTypes.Yes;
            var hearingSubject = checkFiling ? FinalHearingStepResource.fc_final_hearing_subject : FinalHearingStepResource.final_hearing_subject;

            // When out_of_state_relation is Yes, the fc subject and a duration of 2 instead of 3
            // are used.
            var hearing = matter.Schedule(hearingSubject, checkFiling ? 2 : 3, [attorney, matter.Client, judge], OptionalPeople(matter), eligibleOn);

            return Defer(matter, hearing, () =>
            {
                if (!matter.Firm.Dice.Check(judge.Wisdom, 5))
                {
                    var correction = matter.Schedule(FinalHearingStepResource.corrections_subject, 5, [paralegal], null, hearing.TillDate);
                    Input_Decree.AddVersion(Files.Revised, paralegal, correction);
                    matter.ClientSatisfaction--;
                    return At(OnCorrectionsRequired, correction.TillDate);
                }

                var calendar = matter.Schedule(FinalHearingStepResource.receive_decree_subject, 2, [paralegal], null, hearing.TillDate);
                matter.Charge(calendar, FinalHearingStepResource.exemplification_description, 3, 15);
                matter.AddDocument(Folders.Orders, DocumentCategories.Order, FinalHearingStepResource.signed_decree_title, judge, hearing);

                return At(OnDecreeSigned, calendar.TillDate);
            });
        }
    }
}
