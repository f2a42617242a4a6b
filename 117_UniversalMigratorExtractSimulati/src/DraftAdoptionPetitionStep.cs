/*
 * Drafts an adoption petition, always routes it through attorney review with a possible paralegal
 * revision, and waits for ClientReview to accept it. It then builds the filing packet and has the
 * birth parent served. The last packet attempt becomes matter.Filing, and the last service attempt
 * is the one that the proof-of-service certificate and the OnFiled time are tied to.
 */
using UniversalMigrator.Extract.Simulation.AI.Properties;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI
{
    /// <summary>
    /// Infancy: drafts an initial adoption petition, has service of process executed, and records both on the file.
    /// </summary>
    public class DraftAdoptionPetitionStep : ScenarioStep
    {
        public ScenarioStep OnFiled { get; set; }

        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
            var birthParent = matter.RoleAssignments[ContactRoles.Birth_Parent];
            var server = matter.Assign(ContactRoles.Process_Server);

            var drafting = matter.Schedule(DraftAdoptionPetitionStepResource.draft_adoption_subject, 15, [paralegal]);
            var petition = matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading, DraftAdoptionPetitionStepResource.adoption_petition_title, paralegal, drafting);

            var review = matter.Schedule(DraftAdoptionPetitionStepResource.review_petition_subject, 5, [attorney], null, drafting.TillDate);
            // A failed Intelligence check against 7 adds a revision after review and replaces
            // review, so the client review below starts only when the revision ends.
            if (!matter.Firm.Dice.Check(paralegal.Intelligence, 7))
            {
                review = matter.Schedule(DraftAdoptionPetitionStepResource.revise_petition_subject, 6, [paralegal], null, review.TillDate);
                petition.AddVersion(Files.Original, paralegal, review);
            }

            return ClientReview.Of(matter, petition, paralegal, review.TillDate, accepted =>
            {
                var preflight = matter.Schedule(DraftAdoptionPetitionStepResource.preflight_subject, 5, [attorney, matter.Client], OptionalPeople(matter), accepted.TillDate);
                var build = matter.Schedule(DraftAdoptionPetitionStepResource.build_packet_subject, 3, [paralegal], null, preflight.TillDate);
                matter.Charge(build, DraftAdoptionPetitionStepResource.packet_assembly_description, 1, 200);

                // WentWell is set before the Dexterity roll. On failure Redo's result replaces
                // build, so matter.Filing refers to the last packet attempt.
                build.WentWell = true;
                if (!matter.Firm.Dice.Check(paralegal.Dexterity, 5))
                    build = matter.Redo(build, DraftAdoptionPetitionStepResource.rebuild_packet_subject, 3, [paralegal], 1);
                matter.Filing = build;

                // Service starts one day after the packet is finished.
                var dispatch = matter.Schedule(DraftAdoptionPetitionStepResource.dispatch_service_subject, 3, [server, birthParent], null, build.TillDate.AddDays(1));
                matter.Charge(dispatch, Identity.process_server_fee, 1, 85);

                dispatch.WentWell = true;
                // A failed Dexterity check against 8 reschedules service and charges the 85 fee a
                // second time, so service costs 85 or 170 in total.
                if (!matter.Firm.Dice.Check(server.Dexterity, 8))
                {
                    dispatch = matter.Redo(dispatch, DraftAdoptionPetitionStepResource.attempt_service_subject, 5, [server, birthParent], 7);
                    matter.Charge(dispatch, Identity.process_server_fee, 1, 85);
                }

                matter.AddDocument(Folders.Pleadings, DocumentCategories.Certificate, DraftAdoptionPetitionStepResource.proof_of_service_title, server, dispatch);
                return At(OnFiled, dispatch.TillDate);
            });
        }
    }
}
