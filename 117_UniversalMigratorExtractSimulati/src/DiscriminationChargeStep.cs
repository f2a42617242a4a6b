/*
 * Files a discrimination charge unless the intake is too old, then hands the drafted charge to a
 * client review before notifying the investigator. Late matters end in a dismissal memo, a
 * two-point satisfaction loss and a null next step. Otherwise a paralegal drafts the charge and
 * the attorney files it. A failed paralegal check adds a correction pass and a new version of the
 * charge.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class DiscriminationChargeStep : ScenarioStep
{
    public ScenarioStep? OnFiled { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        // The cutoff is strict: at exactly 300 days after ReceivedOn the charge proceeds, and at
        // 301 days it is dismissed.
        if (matter.Firm.Clock.Now > matter.Intake.ReceivedOn.AddDays(300))
        {
            var dismissed = matter.Schedule(R(270600), 3, [attorney]);
            matter.AddDocument(Folders.Work_Product, DocumentCategories.Memorandum, R(270601), attorney, dismissed);
            dismissed.WentWell = false;
            matter.ClientSatisfaction -= 2;
            return At(null, dismissed.TillDate);
        }
        var investigator = matter.Assign(ContactRoles.Investigator);
        var drafting = matter.Schedule(R(270602), 12, [paralegal]);
        var charge = matter.AddDocument(Folders.Pleadings, DocumentCategories.Administration, R(270603), paralegal, drafting);
        var filing = matter.Schedule(R(270604), 5, [attorney],
            notBefore: drafting.TillDate);
        if (!matter.Firm.Dice.Check(paralegal.Intelligence,
            difficulty: 7))
        {
            filing = matter.Schedule(R(270605), 5, [paralegal],
                notBefore: filing.TillDate);
            charge.AddVersion(R(270606), paralegal, filing);
        }
        return ClientReview.Of(matter, charge, paralegal, filing.TillDate, accepted =>
        {
            var notice = matter.Schedule(R(270607), 3, [paralegal, investigator],
                notBefore: accepted.TillDate);
            matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice, R(270608), investigator, notice);
            return At(OnFiled, notice.TillDate);
        });
    }
}
