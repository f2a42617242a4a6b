/*
 * Runs a hearing before a referee. A witness preparation with the attorney and client comes first,
 * then a hearing set 21 days after it with the employer and a newly assigned hearing officer. The
 * deferred closure decides the award, files the matching order and starts OnAwarded or OnDenied at
 * the hearing's TillDate.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class RefereeHearingStep : ScenarioStep
{
    public ScenarioStep? OnAwarded { get; set; }
    public ScenarioStep? OnDenied { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var employer = matter.RoleAssignments[ContactRoles.Employer];
        var officer = matter.Assign(ContactRoles.Hearing_Officer);
        var witness = matter.Schedule(R(270620), 5, [attorney, matter.Client]);
        var hearing = matter.Schedule(R(270621), 10, [attorney, matter.Client, employer, officer],
            OptionalPeople(matter), witness.TillDate.AddDays(21));
        return Defer(matter, hearing, () =>
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            // The attorney's Charisma is set against 10 plus the employer's Charisma modifier,
            // with practice-area proficiency as the bonus.
            var awarded = matter.Firm.Dice.Check(attorney.Charisma,
                difficulty: 10 + matter.Firm.Dice.Modifier(employer.Charisma),
                bonus: attorney.Proficiency(matter.PracticeArea));
            matter.AddDocument(Folders.Orders, DocumentCategories.Order,
                awarded ? R(270622) : R(270623),
                officer, hearing);
            // Only an award changes satisfaction; a denial leaves it as it was.
            if (awarded) matter.ClientSatisfaction += 1;
            return At(awarded ? OnAwarded : OnDenied, hearing.TillDate);
        });
    }
}
