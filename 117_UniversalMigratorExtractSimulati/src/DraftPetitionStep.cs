/*
 * Drafts the petition and adds attorney review and a revision only when the paralegal's
 * Intelligence roll against 7 fails. After ClientReview acceptance it schedules the signature
 * packet and picks OnApproved or OnRevised from that same roll.
 */
using UniversalMigrator.Extract.Simulation.AI.Properties;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI
{
    /// <summary>
    /// Divorce: drafts the initial pleading with the paralegal — a weak draft earns a firm review and a revision — and
    /// returns it to the client for an accepting signature.
    /// </summary>
    public class DraftPetitionStep : ScenarioStep
    {
        public ScenarioStep OnApproved { get; set; }
        public ScenarioStep OnRevised { get; set; }

        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

            var drafting = matter.Schedule(DraftPetitionStepResource.draft_petition_subject, 15, [paralegal]);
            var petition = matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading, DraftPetitionStepResource.petition_title, paralegal, drafting);

            var approved = matter.Firm.Dice.Check(paralegal.Intelligence, 7);
            if (!approved)
            {
                var review = matter.Schedule(DraftPetitionStepResource.review_petition_subject, 4, [attorney], null, drafting.TillDate);
                // Replacing drafting makes the client review start after the revision rather than
                // after the first draft. The revision begins when the review ends.
                drafting = matter.Schedule(DraftPetitionStepResource.revise_petition_subject, 6, [paralegal], null, review.TillDate);
                petition.AddVersion(Files.Original, paralegal, drafting);
            }

            return ClientReview.Of(matter, petition, paralegal, drafting.TillDate, accepted =>
            {
                var sign = matter.Schedule(DraftPetitionStepResource.signature_packet_subject, 5, [attorney, matter.Client], OptionalPeople(matter), accepted.TillDate);
                // The branch depends only on the earlier roll, not on anything decided in the
                // client review.
                return At(approved ? OnApproved : OnRevised, sign.TillDate);
            });
        }
    }
}
