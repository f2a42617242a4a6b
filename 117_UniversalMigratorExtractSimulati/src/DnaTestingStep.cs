/*
 * Schedules a DNA sample appointment for the technician, client, other parent and child, then uses
 * two nested Defer continuations to decide whether sampling happens and what the result is. A
 * refusal leads to OnMissed. Otherwise a results appointment, a report and a fee are recorded, and
 * the client's Wisdom roll picks OnIncluded or OnExcluded. Either branch tags the petition
 * identity and moves ClientSatisfaction by one. The other parent and child must already be in
 * RoleAssignments; only the lab technician is assigned here.
 */
using UniversalMigrator.Extract.Simulation.AI.Properties;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI
{
    /// <summary>
    /// Infancy: coordinates DNA sampling with the opposing parent and profiling by a technician. An inclusion advances the
    /// client's relationships; an exclusion punishes them.
    /// </summary>
    public class DnaTestingStep : ScenarioStep
    {
        public ScenarioStep OnIncluded { get; set; }
        public ScenarioStep OnExcluded { get; set; }
        public ScenarioStep OnMissed { get; set; }

        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var otherParent = matter.RoleAssignments[ContactRoles.Other_Parent];
            var child = matter.RoleAssignments[ContactRoles.Child];
            var technician = matter.Assign(ContactRoles.Lab_Technician);

            // Sampling is set for 14 days after the current clock time, and its TillDate anchors
            // every later date in this step.
            var sample = matter.Schedule(
                DnaTestingStepResource.arrange_sample_subject,
                5,
                [technician, matter.Client, otherParent, child],
                null,
                matter.Firm.Clock.Now.AddDays(14));

            return Defer(matter, sample, () =>
            {
                // Both parties must pass a Constitution check against 8. Because && stops early,
                // the other parent is not rolled once the client fails.
                if (!(matter.Firm.Dice.Check(matter.Client.Constitution, 8) && matter.Firm.Dice.Check(otherParent.Constitution, 8)))
                {
                    var refused = matter.SendEmail(attorney, matter.Client, DnaTestingStepResource.coope_not_agree_subject, 1, sample.TillDate);
                    return At(OnMissed, refused.TillDate);
                }

                // Results start 14 days after sampling ends. The report and the 450 lab fee are
                // recorded before the deferred outcome is decided, so both exist whether the
                // result is inclusion or exclusion.
                var results = matter.Schedule(
                    DnaTestingStepResource.testing_results_subject,
                    10,
                    [technician],
                    null,
                    sample.TillDate.AddDays(14));
                matter.AddDocument(Folders.Discovery, DocumentCategories.Report, DnaTestingStepResource.testing_report_title, technician, results);
                matter.Charge(results, DnaTestingStepResource.lab_fee_description, 1, 450);

                return Defer(matter, results, () =>
                {
                    if (matter.Firm.Dice.Check(matter.Client.Wisdom, 8))
                    {
                        var included = matter.Schedule(
                            DnaTestingStepResource.client_tell_include_subject,
                            3,
                            [attorney, matter.Client],
                            null,
                            results.TillDate);
                        matter.Tag(Identity.draft_petition, DnaTestingStepResource.tag_relationships, results);
                        matter.ClientSatisfaction++;
                        return At(OnIncluded, included.TillDate);
                    }
                    var excluded = matter.Schedule(
                        DnaTestingStepResource.client_tell_exclude_subject,
                        5,
                        [attorney, matter.Client],
                        null,
                        results.TillDate);
                    matter.Tag(Identity.draft_petition, DnaTestingStepResource.tag_relationships_excluded, results);
                    matter.ClientSatisfaction--;
                    return At(OnExcluded, excluded.TillDate);
                });
            });
        }
    }
}
