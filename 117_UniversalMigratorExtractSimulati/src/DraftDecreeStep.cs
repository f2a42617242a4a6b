/*
 * Drafts the decree, with attorney review and a possible revision, and hands the decree to
 * FinalHearingStep. After ClientReview acceptance it sends the proposed decree and continues to
 * OnApproved or OnRevised, based on the paralegal's Intelligence roll.
 */
using UniversalMigrator.Extract.Simulation.AI.Properties;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI
{
    /// <summary>
    /// Stepparent Adoption → Uncontested: drafts the final decree. A defective decree earns an administrative correction;
    /// either way the approved language becomes the input to the final hearing.
    /// </summary>
    public class DraftDecreeStep : ScenarioStep
    {
        public ScenarioStep OnApproved { get; set; }
        public ScenarioStep OnRevised { get; set; }

        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

            // When the hearing_type field's text equals Adoption_Finalization, the document gets
            // the decree order title. A missing field or any other text gives the final decree
            // title. The chosen title is also appended to the drafting subject prefix.
            var formsNotAttached = matter.Field(FileFacts.hearing_type)?.Text == HearingTypes.Adoption_Finalization;
            var title = formsNotAttached ? DraftDecreeStepResource.decree_order_title : DraftDecreeStepResource.final_decree_title;

            var drafting = matter.Schedule(DraftDecreeStepResource.coe_subject_prefix + title, 15, [paralegal]);
            var decree = matter.AddDocument(Folders.Orders, DocumentCategories.Order, title, paralegal, drafting);

            // The bond tag is added only when the bond_required field exists and its text is
            // non-null; that text becomes the tag value.
            if (matter.Field(FileFacts.bond_required)?.Text is { } bond)
                matter.Tag(Identity.bond_review, bond, drafting);

            var review = matter.Schedule(DraftDecreeStepResource.review_decree_subject, 5, [attorney], null, drafting.TillDate);
            var approved = matter.Firm.Dice.Check(paralegal.Intelligence, 7);
            if (!approved)
            {
                review = matter.Schedule(DraftDecreeStepResource.revise_decree_subject, 5, [paralegal], null, review.TillDate);
                decree.AddVersion(Files.Original, paralegal, review);
            }

            // FinalHearingStep reads Input_Decree in its corrections branch, so this hand-off must
            // happen before that step runs.
            Hand<FinalHearingStep>(step => step.Input_Decree = decree, OnApproved, OnRevised);

            return ClientReview.Of(matter, decree, paralegal, review.TillDate, accepted =>
            {
                var send = matter.Schedule(DraftDecreeStepResource.send_proposed_subject, 5, [attorney, matter.Client], OptionalPeople(matter), accepted.TillDate);
                return At(approved ? OnApproved : OnRevised, send.TillDate);
            });
        }
    }
}
