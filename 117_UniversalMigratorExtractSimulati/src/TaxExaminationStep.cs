/*
 * Simulates a tax examination. An accountant is assigned, and a notice period with the client
 * comes before a review by the revenue agent and attorney. That review's report is filed before
 * the outcome is deferred. The closure either settles, recording an agreement and the settlement,
 * or has the agent pursue the matter by letter. Satisfaction rises or falls by one, and OnSettled
 * or OnReferred starts at the last entry's TillDate.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class TaxExaminationStep : ScenarioStep
{
    public ScenarioStep? OnSettled { get; set; }
    public ScenarioStep? OnReferred { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var taxpayer = matter.Assign(ContactRoles.Accountant);
        var agent = matter.RoleAssignments[ContactRoles.Revenue_Agent];
        var notice = matter.Schedule(R(270579), 20, [taxpayer, matter.Client]);
        var cp2000 = matter.Schedule(R(270580), 20, [agent, attorney],
            notBefore: notice.TillDate);
        matter.AddDocument(Folders.Discovery, DocumentCategories.Report, R(270581), agent, cp2000);
        return Defer(matter, cp2000, () =>
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            // Settling needs two passes. Because && short-circuits, the client's Wisdom check is
            // rolled only when the attorney's Charisma check succeeds; that check is set against
            // 11 plus the agent's Wisdom modifier.
            var presented = matter.Firm.Dice.Check(attorney.Charisma,
                difficulty:       11 + matter.Firm.Dice.Modifier(agent.Wisdom),
                bonus: attorney.Proficiency(matter.PracticeArea))
                && matter.Firm.Dice.Check(matter.Client.Wisdom, 9);
            if (presented)
            {
                var settled = matter.Schedule(R(270582), 5, [attorney, matter.Client, agent],
                    notBefore: cp2000.TillDate);
                matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, R(270583), agent, settled);
                matter.RecordSettlement(settled);
                matter.ClientSatisfaction += 1;
                return At(OnSettled, settled.TillDate);
            }
            var pursuing = matter.Schedule(R(270584), 5, [agent],
                notBefore: cp2000.TillDate);
            matter.AddDocument(Folders.Correspondence, DocumentCategories.Letter, R(270585), agent, pursuing);
            matter.ClientSatisfaction -= 1;
            return At(OnReferred, pursuing.TillDate);
        });
    }
}
