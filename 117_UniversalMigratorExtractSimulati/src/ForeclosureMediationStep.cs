/*
 * Schedules a foreclosure mediation with the attorney, client, lender and a newly assigned
 * mediator, no earlier than 21 days after the firm clock's current time. The outcome is decided in
 * a callback given to Defer with the session.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class ForeclosureMediationStep : ScenarioStep
{
    public ScenarioStep? OnReinstated { get; set; }
    public ScenarioStep? OnImpasse { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        Person attorney = matter.RoleAssignments[StaffRoles.Attorney];
        Person lender = matter.RoleAssignments[ContactRoles.Lender];
        Person mediator = matter.Assign(ContactRoles.Mediator);
        CalendarEvent session = matter.Schedule("Mediate foreclosure", 20, [attorney, matter.Client, lender, mediator], OptionalPeople(matter), matter.Firm.Clock.Now.AddDays(21));

        return Defer(matter, session, () =>
        {
            // Only the mediator's Wisdom against 10 is checked. On failure no document is filed
            // and satisfaction is left unchanged before routing to OnImpasse.
            if (!matter.Firm.Dice.Check(mediator.Wisdom, 10))
            {
                return ScenarioStep.At(OnImpasse, session.TillDate);
            }

            matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, "Reinstatement agreement", mediator, session);
            matter.ClientSatisfaction++;
            return ScenarioStep.At(OnReinstated, session.TillDate);
        });
    }
}
