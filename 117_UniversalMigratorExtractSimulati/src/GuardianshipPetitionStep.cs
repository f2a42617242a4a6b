/*
 * Drafts the guardianship petition, always schedules attorney review, and adds a revision when the
 * paralegal's Intelligence roll against 7 fails. It then waits for ClientReview acceptance. The
 * accepted petition is filed with a 250 fee, refiled on a failed Dexterity roll, stored as
 * matter.Filing and emailed to the other parent, and OnFiled follows the notice.
 */
using UniversalMigrator.Extract.Simulation.AI.Properties;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI
{
    /// <summary>
    /// Guardianship: drafts the petition with the paralegal, routes it through firm review, returns it to the client
    /// for an accepting signature, and has it filed.
    /// </summary>
    public class GuardianshipPetitionStep : ScenarioStep
    {
        public ScenarioStep OnFiled { get; set; }

        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
            var other = matter.RoleAssignments[ContactRoles.Other_Parent];

            var drafting = matter.Schedule(GuardianshipPetitionStepResource.draft_petition_subject, 12, [paralegal]);
            var petition = matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading, GuardianshipPetitionStepResource.petition_title, paralegal, drafting);

            var review = matter.Schedule(GuardianshipPetitionStepResource.review_petition_subject, 4, [attorney], null, drafting.TillDate);
            // On failure the revision replaces review, so client review waits until the revision
            // ends.
            if (!matter.Firm.Dice.Check(paralegal.Intelligence, 7))
            {
                review = matter.Schedule(GuardianshipPetitionStepResource.revise_petition_subject, 5, [paralegal], null, review.TillDate);
                petition.AddVersion(Files.Original, paralegal, review);
            }

            return ClientReview.Of(matter, petition, paralegal, review.TillDate, accepted =>
            {
                var filing = matter.Schedule(GuardianshipPetitionStepResource.file_with_court_subject, 3, [paralegal], null, accepted.TillDate);
                matter.Charge(filing, GuardianshipPetitionStepResource.filing_fee_description, 1, 250);

                // WentWell is set before the roll. A failed Dexterity check against 5 replaces
                // filing with Redo's result, and the 250 fee is charged only once.
                filing.WentWell = true;
                if (!matter.Firm.Dice.Check(paralegal.Dexterity, 5))
                    filing = matter.Redo(filing, GuardianshipPetitionStepResource.refile_subject, 3, [paralegal], 1);
                matter.Filing = filing;

                // The notice goes from the paralegal to the other parent, starts when the final
                // filing ends, and carries the petition.
                var notice = matter.SendEmail(
                    paralegal,
                    other,
                    GuardianshipPetitionStepResource.guardianship_notice_subject,
                    1,
                    filing.TillDate,
                    petition);
                return At(OnFiled, notice.TillDate);
            });
        }
    }
}
