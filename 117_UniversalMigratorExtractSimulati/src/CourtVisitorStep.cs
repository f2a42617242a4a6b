using UniversalMigrator.Extract.Simulation.Data;
using UniversalMigrator.Extract.Simulation.Situation;
using UniversalMigrator.Extract.Simulation.Storylines;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The court visitor's home visit and report, whose recommendation is handed on to the guardianship hearing.
/// </summary>
public class CourtVisitorStep : ScenarioStep
{
    public ScenarioStep? OnVisited { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var visitor = matter.Assign(ContactRoles.Caseworker);
        var client = matter.RoleAssignments[ContactRoles.Protected_Person];

        // The home visit is given a fourteen-day window from the current clock time, not from any
        // earlier step's end date.
        var visitWork = matter.Schedule(Steps.State_Home_Visit_and_Report, 6, [visitor, client], notBefore: matter.Firm.Clock.Now.AddDays(14));
        matter.AddDocument(Folders.Discovery, DocumentCategories.Report, CourtVisitorReport(), visitor, visitWork);

        // the visitor's recommendation is passed on to the hearing
        Hand<ConservatorshipHearingStep>(step => step.Input_Recommended = matter.Firm.Dice.Check(visitor.Wisdom, 9), OnVisited);
        return ScenarioStep.At(OnVisited, visitWork.TillDate);
    }
}
