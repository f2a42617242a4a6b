/*
 * Schedules lab testing 14 days out with an assigned technician. It files the lab report and
 * schedules an attorney and paralegal review after testing. When testing is done, a technician
 * intelligence check against 6 picks the outcome.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>Waits for the laboratory, and on what it says decides whether the drug charge
/// stands at all.</summary>
public class DrugAnalysisStep : ScenarioStep
{
    public ScenarioStep? OnConfirmed { get; set; }

    public ScenarioStep? OnNegative { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var technician = matter.Assign(ContactRoles.Lab_Technician);
        var prosecutor = matter.RoleAssignments[ContactRoles.Prosecutor];

        var testing = matter.Schedule(d.jw.duc(), 8, [technician],
            null, matter.Firm.Clock.Now.AddDays(14));
        var report = matter.AddDocument(Folders.Discovery, DocumentCategories.Report, d.jw.arg(), technician, testing);
        var review = matter.Schedule(d.jw.dud(), 4, [attorney, paralegal], null, testing.TillDate);

        return Defer(matter, testing, () =>
        {
            var advocate = matter.RoleAssignments[StaffRoles.Attorney];

            // A pass adds a version to the existing report and goes to OnConfirmed at the end of
            // testing, not at the end of the review.
            if (matter.Firm.Dice.Check(technician.Intelligence, 6))
            {
                report.AddVersion(d.jw.enu(), advocate, review);
                return At(OnConfirmed, testing.TillDate);
            }

            // A fail schedules a notice after the review, records a prosecutor order and raises
            // client satisfaction, then goes to OnNegative.
            var notice = matter.Schedule(d.jw.env(), 3, [prosecutor, advocate], null, review.TillDate);
            matter.AddDocument(Folders.Orders, DocumentCategories.Order, d.jw.ent(), prosecutor, notice);
            matter.ClientSatisfaction++;

            return At(OnNegative, notice.TillDate);
        });
    }
}
