/*
 * Models the guardianship hearing. The attorney, the client, the protected person and an assigned
 * judge are booked for a hearing dated 21 days out. The callback given to Defer with that hearing
 * uses a dice check to decide which order the judge issues. Input_Recommended must be set before
 * Invoke runs, as CourtVisitorStep does through Hand; if it is left false, the harder target
 * applies.
 */
using UniversalMigrator.Extract.Simulation.Data;
using UniversalMigrator.Extract.Simulation.Situation;
using UniversalMigrator.Extract.Simulation.Storylines;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Hearing on the voluntary temporary guardianship: the court, weighing the visitor's recommendation, issues an order terminating or continuing the guardianship.
/// </summary>
public class ConservatorshipHearingStep : ScenarioStep
{
    public bool Input_Recommended { get; set; }
    public ScenarioStep? OnAppointed { get; set; }
    public ScenarioStep? OnDenied { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var protectedPerson = matter.RoleAssignments[ContactRoles.Protected_Person];
        var judge = matter.Assign(ContactRoles.Judge);

        // The hearing's date is set 21 days after the firm clock's current time, and its TillDate
        // later anchors the next step.
        var hearing = matter.Schedule(Steps.Appear_on_Termination_of_Voluntary_Temporary_Guardian, 10, [attorney, matter.Client, protectedPerson, judge], OptionalPeople(matter),
                                      matter.Firm.Clock.Now.AddDays(21));
        return Defer(matter, hearing, () =>
        {
            var lawyer = matter.RoleAssignments[StaffRoles.Attorney];
            // without the visitor's recommendation the judge is harder to convince
            var satisfied = matter.Firm.Dice.Check(lawyer.Intelligence, Input_Recommended ? 8 : 14, lawyer.Proficiency(matter.PracticeArea));
            matter.AddDocument(Folders.Orders, DocumentCategories.Order, satisfied ? Documents.Order_terminating_the_voluntary_temporary_guardianship : Documents.Order_continuing_the_voluntary_temporary_guardianship, judge, hearing);
            // Satisfaction moves by one either way, so each hearing shifts it by exactly 1.
            if (satisfied) matter.ClientSatisfaction++; else matter.ClientSatisfaction--;
            return ScenarioStep.At(satisfied ? OnAppointed : OnDenied, hearing.TillDate);
        });
    }
}
