/*
 * Simulates an appeal to a board. The attorney prepares and files the appeal, and a newly assigned
 * hearing officer issues a decision at least 30 days after the appeal ends. The deferred closure
 * rolls the outcome and files an order worded by that outcome. Satisfaction moves by one either
 * way, and OnAwarded or OnDenied starts at the decision's TillDate.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class BoardAppealStep : ScenarioStep
{
    public ScenarioStep? OnAwarded { get; set; }
    public ScenarioStep? OnDenied { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var officer = matter.Assign(ContactRoles.Hearing_Officer);
        var appeal = matter.Schedule(R(270624), 12, [attorney]);
        matter.AddDocument(Folders.Pleadings, DocumentCategories.Administration, R(270625), attorney, appeal);
        var decision = matter.Schedule(R(270626), 6, [officer],
            notBefore: appeal.TillDate.AddDays(30));
        return Defer(matter, decision, () =>
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            // The attorney's Intelligence faces a fixed difficulty of 13, with the attorney's
            // proficiency in the matter's practice area as the bonus.
            var awarded = matter.Firm.Dice.Check(attorney.Intelligence,
                difficulty:       13,
                bonus: attorney.Proficiency(matter.PracticeArea));
            matter.AddDocument(Folders.Orders, DocumentCategories.Order,
                awarded ? R(270627) : R(270628),
                officer, decision);
            if (awarded) matter.ClientSatisfaction += 1;
            else         matter.ClientSatisfaction -= 1;
            return At(awarded ? OnAwarded : OnDenied, decision.TillDate);
        });
    }
}
