/*
 * Assigns a caseworker, schedules an investigation 14 days from now with the client and child, and
 * records the caseworker's report. The caseworker's Wisdom roll against 9 is made here, not at the
 * hearing. Its result is handed to GuardianshipHearingStep as Input_Favorable before the step
 * moves on to OnReported at the investigation's end.
 */
using UniversalMigrator.Extract.Simulation.AI.Properties;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI
{
    /// <summary>
    /// Guardianship: the court-appointed caseworker interviews the file's principals and reports to the court. A
    /// favorable report weakens the opposition at the hearing.
    /// </summary>
    public class GuardianshipInvestigationStep : ScenarioStep
    {
        public ScenarioStep OnReported { get; set; }

        public override ScenarioStepResult Invoke(Matter matter)
        {
            var caseworker = matter.Assign(ContactRoles.Caseworker);
            var child = matter.RoleAssignments[ContactRoles.Child];

            var investigation = matter.Schedule(
                GuardianshipInvestigationStepResource.investigation_subject,
                8,
                [caseworker, matter.Client, child],
                null,
                matter.Firm.Clock.Now.AddDays(14));

            matter.AddDocument(Folders.Discovery, DocumentCategories.Report, GuardianshipInvestigationStepResource.caseworker_report_title, caseworker, investigation);

            var favorable = matter.Firm.Dice.Check(caseworker.Wisdom, 9);
            Hand<GuardianshipHearingStep>(step => step.Input_Favorable = favorable, OnReported);

            return At(OnReported, investigation.TillDate);
        }
    }
}
