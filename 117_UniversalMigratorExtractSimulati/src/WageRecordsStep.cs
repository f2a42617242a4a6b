/*
 * Collects wage records from the client through a paralegal-led gathering entry whose outcome is
 * deferred. A passed client Constitution check at difficulty 8 files the records and starts
 * OnCollected at the gathering's end. A failure files nothing, emails the client a reminder and
 * starts OnOverdue at the reminder's TillDate.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class WageRecordsStep : ScenarioStep
{
    public ScenarioStep? OnCollected { get; set; }
    public ScenarioStep? OnOverdue { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var gathering = matter.Schedule(R(270629), 8, [paralegal, matter.Client]);
        return Defer(matter, gathering, () =>
        {
            if (matter.Firm.Dice.Check(matter.Client.Constitution,
                difficulty: 8))
            {
                matter.AddDocument(Folders.Client_Documents, DocumentCategories.Financial_Record, R(270630), matter.Client, gathering);
                return At(OnCollected, gathering.TillDate);
            }
            var reminder = matter.SendEmail(paralegal, matter.Client, R(270631), 1, gathering.TillDate);
            return At(OnOverdue, reminder.TillDate);
        });
    }
}
