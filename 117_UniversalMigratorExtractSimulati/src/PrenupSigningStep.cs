/*
 * Schedules the signing appointment for the attorney, client and prospective spouse, and records
 * version 05 of the agreement handed in by the negotiation step. Then it raises client
 * satisfaction by one and continues at OnExecuted.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Signing day: the attorney, the client and the prospective spouse meet and the final agreement
/// is signed.
/// </summary>
public class PrenupSigningStep : ScenarioStep
{
    public DocumentFile? Input_Agreement { get; set; }
    public ScenarioStep? OnExecuted { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var spouse = matter.RoleAssignments[ContactRoles.Prospective_Spouse];

        var signingDay = matter.Schedule(
            "In-person signing: the attorney answers the client's questions, the sides sign with witnesses and a notary present, and we file signed copies with proof of delivery on all three signatures",
            tenths: 5,
            required: [attorney, matter.Client, spouse],
            optional: OptionalPeople(matter));

        // Input_Agreement must be set before Invoke; because of the null-forgiving !, a missing
        // agreement throws here.
        Input_Agreement!.AddVersion("05", matter.Client, signingDay);

        matter.ClientSatisfaction++;

        return At(OnExecuted, signingDay.TillDate);
    }
}
