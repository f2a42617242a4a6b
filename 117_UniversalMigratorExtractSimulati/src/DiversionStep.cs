/*
 * Handles a deferred prosecution in two stages. If Accepted is false, a meeting of attorney,
 * client and prosecutor comes first. Both an attorney charisma check and a client wisdom check
 * against 8 must pass; then an agreement is filed, Accepted is set and the course follows. When
 * Accepted is already true, Invoke goes straight to the course, starting at the current clock.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>A deferred prosecution: the client accepts conditions — a course, a hearing —
/// and the state dismisses on completion.</summary>
public class DiversionStep : ScenarioStep
{
    public bool Accepted { get; set; }

    public ScenarioStep? OnCompleted { get; set; }

    public ScenarioStep? OnDeclined { get; set; }

    public ScenarioStep? OnOverdue { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var prosecutor = matter.RoleAssignments[ContactRoles.Prosecutor];

        // This local helper serves both paths: the client's course, then a constitution check
        // against 8. A fail sends a chase email a week after the course and goes to OnOverdue. A
        // pass adds a hearing, an order and +1 satisfaction, then goes to OnCompleted.
        ScenarioStepResult Course(DateTime ready)
        {
            var course = matter.Schedule(d.jw.eno(), 20, [matter.Client], null, ready);

            return Defer(matter, course, () =>
            {
                if (!matter.Firm.Dice.Check(matter.Client.Constitution, 8))
                {
                    var chase = matter.SendEmail(paralegal, matter.Client, d.jw.enr(), 1, course.TillDate.AddDays(7));
                    return At(OnOverdue, chase.TillDate);
                }

                var hearing = matter.Schedule(d.jw.ens(), 2, [prosecutor], null, course.TillDate);
                matter.AddDocument(Folders.Orders, DocumentCategories.Order, d.jw.ent(), prosecutor, hearing);
                matter.ClientSatisfaction++;

                return At(OnCompleted, hearing.TillDate);
            });
        }

        if (!Accepted)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var meeting = matter.Schedule(d.jw.dub(), 5, [attorney, matter.Client, prosecutor]);

            return Defer(matter, meeting, () =>
            {
                var advocate = matter.RoleAssignments[StaffRoles.Attorney];

                // Refusing a quieter sentence.
                if (!matter.Firm.Dice.Check(advocate.Charisma, 8, advocate.Proficiency(matter.PracticeArea))
                    || !matter.Firm.Dice.Check(matter.Client.Wisdom, 8))
                {
                    // If either check fails, a refusal event follows the meeting and leads to
                    // OnDeclined; no agreement is recorded.
                    var refusal = matter.Schedule(d.jw.enp(), 2, [advocate], null, meeting.TillDate);
                    return At(OnDeclined, refusal.TillDate);
                }

                matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, d.jw.enq(), prosecutor, meeting);
                // Accepted is stored on the step, so a later Invoke skips the negotiation and
                // starts the course at once.
                Accepted = true;

                return Course(meeting.TillDate);
            });
        }

        return Course(matter.Firm.Clock.Now);
    }
}
