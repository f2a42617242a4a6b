/*
 * Sends a discovery request to the prosecutor and receives the production as an email reply. The
 * attorney then reviews the batch, and an intelligence check decides whether an issue is found.
 * Each event starts at the end of the one before it.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>Asks for everything in the casefile and reads what comes back. In a criminal
/// matter this is where the statements, the reports and the video turn up; a careful
/// reading may find an issue in them.</summary>
public class DiscoveryReviewStep : ScenarioStep
{
    /// <summary>
    /// These are the default evidence kinds, used only when EvidenceKinds is null; an empty list
    /// set there is passed through unchanged.
    /// </summary>
    static readonly string[] Evidence =
    [
        d.jw.dkj(), d.jw.dtw(), d.jw.arz(), d.jw.dkr(),
        d.jw.dtx(), d.jw.dkl(), d.jw.dty(), d.jw.dtz(),
        d.jw.dko(), d.jw.arf(), d.jw.dua(), d.jw.dkp()
    ];

    public IReadOnlyList<string>? EvidenceKinds { get; init; }

    public ScenarioStep? OnIssueFound { get; set; }

    public ScenarioStep? OnNoIssue { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var prosecutor = matter.RoleAssignments[ContactRoles.Prosecutor];

        matter.Assign(ContactRoles.Arresting_Officer);

        var request = matter.Schedule(d.jw.dtq(), 3, [paralegal]);
        var motion = matter.AddDocument(Folders.Discovery, DocumentCategories.Discovery_Request, d.jw.dtr(), paralegal, request);
        var letter = matter.SendEmail(paralegal, prosecutor, d.jw.dts(), 1, request.TillDate, motion);
        // The prosecutor's response starts 10 days after the request letter ends, and the delivery
        // email is dated at its end as a reply to that letter.
        var response = matter.Schedule(d.jw.dtt(), 5, [prosecutor], null, letter.TillDate.AddDays(10));
        var delivery = matter.ReceiveEmail(prosecutor, paralegal, d.jw.dtu(), response.TillDate, null, letter);
        var batch = DiscoveryProduction.InAnswerTo(matter, motion, prosecutor, response, EvidenceKinds ?? Evidence);

        matter.Enclose(delivery, batch);

        // The review title places the produced batch's count between two fixed texts.
        var review = matter.Schedule(d.jw.chj() + batch.Count + d.jw.dtv(), 20, [attorney], OptionalPeople(matter), delivery.TillDate);

        return Defer(matter, review, () =>
        {
            var check = matter.RoleAssignments[StaffRoles.Attorney];

            // A failed check against 12 goes to OnNoIssue at the review's end with no memo; a pass
            // adds a memorandum event and document, then goes to OnIssueFound at the memo's end.
            if (!matter.Firm.Dice.Check(check.Intelligence, 12, check.Proficiency(matter.PracticeArea)))
                return At(OnNoIssue, review.TillDate);

            var memorandum = matter.Schedule(d.jw.enm(), 15, [check], null, review.TillDate);
            matter.AddDocument(Folders.Work_Product, DocumentCategories.Memorandum, d.jw.enn(), check, memorandum);
            return At(OnIssueFound, memorandum.TillDate);
        });
    }
}
