/*
 * Runs the signing ceremony for the instruments in `Input_Instruments`. A check on the paralegal's
 * Dexterity against 6 decides the outcome. On success the ceremony is marked as going well, the
 * originals are archived, and each instrument gains an executed version before `OnExecuted`. On
 * failure the client is emailed to return 2 days later, satisfaction drops, and `OnDefective`
 * follows.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The estate plan's instruments <i>execut</i>ed, and the originals archived to the binder.
/// </summary>
public class SigningCeremonyStep : ScenarioStep
{
    /// <summary>
    /// Each listed document gets one executed version on success. An empty list still leads to
    /// `OnExecuted`, with no versions added.
    /// </summary>
    public List<DocumentFile> Input_Instruments { get; set; } = REQUIRED<List<DocumentFile>>();

    public ScenarioStep OnExecuted { get; set; } = null!;
    public ScenarioStep OnDefective { get; set; } = null!;

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var receptionist = matter.RoleAssignments[StaffRoles.Receptionist];
        var signing = matter.Schedule(T.execution_of_instruments, 10, [attorney, matter.Client, paralegal, receptionist], OptionalPeople(matter));
        if (matter.Firm.Dice.Check(paralegal.Dexterity, 6))
        {
            signing.WentWell = true;
            var binder = matter.Schedule(T.archiving_the_original_instruments, 3, [paralegal], notBefore: signing.TillDate);
            foreach (var plan in Input_Instruments)
            {
                // The version is dated to the signing activity, not to the archiving that follows
                // it.
                plan.AddVersion(T.executed, matter.Client, signing);
            }
            return At(OnExecuted, binder.TillDate);
        }

        signing.WentWell = false;
        var return_visit = matter.SendEmail(paralegal, matter.Client, T.defective_execution___returning_for_resigning, 1, signing.TillDate.AddDays(2));
        --matter.ClientSatisfaction;
        return At(OnDefective, return_visit.TillDate);
    }
}
