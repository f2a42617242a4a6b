/*
 * Asks whether the complaining witness will cooperate with the prosecution. The prosecutor meets
 * the witness no earlier than seven days from now, a report is filed, and the deferred closure
 * checks the witness's Constitution at difficulty 10. A willing witness leads to an attorney entry
 * and OnWilling. An unwilling one leads to a judge's revocation order, a follow-up with the
 * attorney and client, and OnUnwilling.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class VictimCooperationStep : ScenarioStep
{
    public ScenarioStep? OnWilling { get; set; }
    public ScenarioStep? OnUnwilling { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var prosecutor = matter.RoleAssignments[ContactRoles.Prosecutor];
        var witness = matter.RoleAssignments[ContactRoles.Complaining_Witness];
        var judge = matter.Assign(ContactRoles.Judge);
        var meeting = matter.Schedule(R(270586), 5, [prosecutor, witness],
            notBefore: matter.Firm.Clock.Now.AddDays(7));
        matter.AddDocument(Folders.Discovery, DocumentCategories.Report, R(270587), prosecutor, meeting);
        return Defer(matter, meeting, () =>
        {
            if (matter.Firm.Dice.Check(witness.Constitution,
                difficulty: 10))
            {
                var joint = matter.Schedule(R(270588), 3, [matter.RoleAssignments[StaffRoles.Attorney]],
                    notBefore: meeting.TillDate);
                return At(OnWilling, joint.TillDate);
            }
            var revoked = matter.Schedule(R(270589), 4, [prosecutor, judge],
                notBefore: meeting.TillDate);
            matter.AddDocument(Folders.Orders, DocumentCategories.Order, R(270590), judge, revoked);
            var returned = matter.Schedule(R(270591), 2, [matter.RoleAssignments[StaffRoles.Attorney], matter.Client],
                notBefore: revoked.TillDate);
            // Satisfaction rises only on the unwilling path; the willing path leaves it unchanged.
            matter.ClientSatisfaction += 1;
            return At(OnUnwilling, returned.TillDate);
        });
    }
}
