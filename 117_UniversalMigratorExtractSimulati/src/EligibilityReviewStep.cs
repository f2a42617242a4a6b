/*
 * Runs a paralegal intake that files a report, then attorney research that files a memorandum.
 * After the research, an attorney intelligence check against 8, with proficiency, picks the
 * branch.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>Checks the record against the statutory bars. The answer is either affirmative
/// or a letter telling the client why he is not getting a clean slate.</summary>
public class EligibilityReviewStep : ScenarioStep
{
    public ScenarioStep? OnEligible { get; set; }

    public ScenarioStep? OnIneligible { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

        var intake = matter.Schedule(d.jw.due(), 4, [paralegal]);
        matter.AddDocument(Folders.Discovery, DocumentCategories.Report, d.jw.dkp(), paralegal, intake);

        var research = matter.Schedule(d.jw.duf(), 8, [attorney], null, intake.TillDate);
        matter.AddDocument(Folders.Work_Product, DocumentCategories.Memorandum, d.jw.dug(), attorney, research);

        return Defer(matter, research, () =>
        {
            var review = matter.RoleAssignments[StaffRoles.Attorney];

            // A pass goes to OnEligible when the research ends. A fail schedules a letter with the
            // client, lowers satisfaction by one and goes to OnIneligible at the letter's end.
            if (matter.Firm.Dice.Check(review.Intelligence, 8, review.Proficiency(matter.PracticeArea)))
                return At(OnEligible, research.TillDate);

            var letter = matter.Schedule(d.jw.enw(), 3, [review, matter.Client], null, research.TillDate);
            matter.ClientSatisfaction--;

            return At(OnIneligible, letter.TillDate);
        });
    }
}
