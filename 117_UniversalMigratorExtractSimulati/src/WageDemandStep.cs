/*
 * Demands unpaid wages from the employer by letter. The attorney's letter passes client review and
 * is emailed starting from the accepted review's TillDate. The deferred closure then checks the
 * employer's Wisdom at difficulty 13. A failure goes straight to OnRefused at the email's
 * TillDate. Success schedules installments, files an agreement, raises satisfaction by one and
 * starts OnPaid.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class WageDemandStep : ScenarioStep
{
    public ScenarioStep? OnPaid { get; set; }
    public ScenarioStep? OnRefused { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var employer = matter.RoleAssignments[ContactRoles.Employer];
        var demand = matter.Schedule(R(270632), 8, [attorney]);
        var letter = matter.AddDocument(Folders.Correspondence, DocumentCategories.Letter, R(270633), attorney, demand);
        return ClientReview.Of(matter, letter, attorney, demand.TillDate, accepted =>
        {
            var sent = matter.SendEmail(attorney, employer, R(270634), 2, accepted.TillDate,
                document: letter);
            return Defer(matter, sent, () =>
            {
                if (!matter.Firm.Dice.Check(employer.Wisdom,
                    difficulty: 13))
                {
                    return At(OnRefused, sent.TillDate);
                }
                var installments = matter.Schedule(R(270635), 3, [employer],
                    notBefore: sent.TillDate.AddDays(14));
                matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, R(270636), attorney, installments);
                matter.ClientSatisfaction += 1;
                return At(OnPaid, installments.TillDate);
            });
        });
    }
}
