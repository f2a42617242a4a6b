/*
 * Runs an eviction hearing for a landlord's matter. A judge is assigned, and the attorney drafts a
 * summary-possession petition. The hearing is then scheduled at least 14 days after the draft ends
 * and recorded as the matter's trial. The ruling is made in a callback handed to Defer with the
 * trial event. A passed Intelligence check yields a writ, its execution with a deputy's fee and a
 * supporting affidavit, then OnPossession. A failure files an order continuing the stay and routes
 * to OnDenied. Client satisfaction moves up or down by one to match.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class EvictionHearingStep : ScenarioStep
{
    public ScenarioStep? OnPossession { get; set; }
    public ScenarioStep? OnDenied { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        Person attorney = matter.RoleAssignments[StaffRoles.Attorney];
        Person tenant = matter.RoleAssignments[ContactRoles.Tenant];
        Person judge = matter.Assign(ContactRoles.Judge);
        CalendarEvent draft = matter.Schedule("Draft summary-possession petition", 6, [attorney]);
        CalendarEvent trial = matter.Schedule("Eviction hearing", 8, [attorney, matter.Client, tenant, judge], OptionalPeople(matter), draft.TillDate.AddDays(14));
        matter.RecordTrial(trial);

        return Defer(matter, trial, () =>
        {
            // Reads the attorney role again instead of reusing attorney, so whoever holds the role
            // when the callback runs makes the check.
            Person counsel = matter.RoleAssignments[StaffRoles.Attorney];

            if (matter.Firm.Dice.Check(counsel.Intelligence, 9, counsel.Proficiency(matter.PracticeArea)))
            {
                matter.AddDocument(Folders.Orders, DocumentCategories.Order, "Writ of possession", judge, trial);
                CalendarEvent executed = matter.Schedule("Deputy executes writ", 2, [counsel], notBefore: trial.TillDate);
                matter.Charge(executed, "Deputy's fee", 1m, 125m);
                matter.AddDocument(Folders.Orders, DocumentCategories.Order, "Affidavit in support of writ", judge, executed);
                matter.ClientSatisfaction++;
                return ScenarioStep.At(OnPossession, executed.TillDate);
            }

            matter.AddDocument(Folders.Orders, DocumentCategories.Order, "Order continuing stay", judge, trial);
            matter.ClientSatisfaction--;
            return ScenarioStep.At(OnDenied, trial.TillDate);
        });
    }
}
