/*
 * Simulates an agency charge and investigation. The employer's charge is scheduled at least 30
 * days from now and filed as a pleading. An investigator's determination is then scheduled with
 * the charge's TillDate plus 180 days as its date argument, and its outcome is deferred. The
 * closure records the finding, a notice and a client briefing before choosing the next step.
 * OnCause and OnNoCause are the two branches, and either one starts at the briefing's TillDate.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class AgencyInvestigationStep : ScenarioStep
{
    public ScenarioStep? OnCause { get; set; }
    public ScenarioStep? OnNoCause { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var employer = matter.RoleAssignments[ContactRoles.Employer];
        var investigator = matter.RoleAssignments[ContactRoles.Investigator];
        var charge = matter.Schedule(R(270592), 15, [employer],
            notBefore: matter.Firm.Clock.Now.AddDays(30));
        matter.AddDocument(Folders.Pleadings, DocumentCategories.Administration, R(270593), employer, charge);
        var determination = matter.Schedule(R(270594), 20, [investigator],
            OptionalPeople(matter), charge.TillDate.AddDays(180));
        return Defer(matter, determination, () =>
        {
            matter.AddDocument(Folders.Discovery, DocumentCategories.Administration, R(270595), investigator, determination);
            // The investigator's Wisdom is checked against 10 plus the modifier of the employer's
            // Charisma, so a more charismatic employer raises the bar.
            var cause = matter.Firm.Dice.Check(investigator.Wisdom,
                difficulty: 10 + matter.Firm.Dice.Modifier(employer.Charisma));
            matter.Tag(R(270596),
                cause ? "yes" : "no",
                determination);
            var notice = matter.Schedule(R(270597), 2, [investigator],
                notBefore: determination.TillDate);
            matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice, R(270598), investigator, notice);
            var briefed = matter.Schedule(R(270599), 5, [matter.RoleAssignments[StaffRoles.Attorney], matter.Client],
                notBefore: notice.TillDate);
            if (cause)
            {
                matter.ClientSatisfaction += 1;
                return At(OnCause, briefed.TillDate);
            }
            matter.ClientSatisfaction -= 1;
            return matter.Firm.Dice.Check(matter.Client.Wisdom, difficulty: 13)
                ? At(OnCause, briefed.TillDate)
                : At(OnNoCause, briefed.TillDate);
        });
    }
}
