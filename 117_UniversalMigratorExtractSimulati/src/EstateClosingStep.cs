/*
 * Runs the estate-closing stage: a draft final report is prepared and reviewed by the client, then
 * an annual-settlement hearing with attorney, client and judge decides whether the estate closes
 * or goes back for corrections. The `Report` property carries the draft between invocations, so it
 * is only drafted and reviewed once. A later call with `Report` already set goes straight to the
 * hearing. Both routes end in the local `Settle` function, whose outcome is decided in a callback
 * passed to `Defer` with the hearing.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Work-report review, presentation at the <i>annual settlement</i>, and the discharge of the personal
/// representative.
/// </summary>
public class EstateClosingStep : ScenarioStep
{
    /// <summary>
    /// Null until the first invocation drafts the report. Once set, `Invoke` skips drafting and
    /// client review and uses the existing document.
    /// </summary>
    public DocumentFile? Report { get; set; }

    public ScenarioStep OnClosed { get; set; } = null!;
    public ScenarioStep OnCorrections { get; set; } = null!;

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var judge = matter.Assign(ContactRoles.Judge);
        // Copied to a local so the local function and lambdas capture one document reference,
        // whichever branch assigned it.
        var drafted = Report;
        var now = matter.Firm.Clock.Now;
        if (drafted is null)
        {
            var reviewing = matter.Schedule(T.estate_closing___work_report_review, 12, [paralegal]);
            drafted = matter.AddDocument(Folders.Pleadings, DocumentCategories.Administration, T.preparing_the_draft_final_report, paralegal, reviewing);
            Report = drafted;

            var filing = matter.Schedule(T.estate_closing___filing_the_final_report, 4, [attorney], notBefore: reviewing.TillDate);
            // A failed check on the paralegal's Intelligence against 7 inserts a 5-unit revision
            // after filing. `filing` is replaced, so client review starts after the revision
            // rather than after the original filing.
            if (!matter.Firm.Dice.Check(paralegal.Intelligence, 7))
            {
                filing = matter.Schedule(T.estate_closing___revisions, 5, [paralegal], notBefore: filing.TillDate);
                drafted.AddVersion(T.filing_copy, paralegal, filing);
            }
            // The hearing is timed from when the client accepts the report, not from when filing
            // ends.
            return ClientReview.Of(matter, drafted, paralegal, filing.TillDate, accepted => Settle(drafted, accepted.TillDate));
        }

        // The report already exists, so the hearing is based on the clock's current time.
        return Settle(drafted, now);

        ScenarioStepResult Settle(DocumentFile report, DateTime when)
        {
            // Passes `when.AddDays(21)` as the date, e.g. acceptance ending on the 1st puts the
            // hearing from the 22nd.
            var hearing = matter.Schedule(T.estate_closing___annual_settlement, 5, [attorney, matter.Client, judge], OptionalPeople(matter), when.AddDays(21));
            return Defer(matter, hearing, () =>
            {
                if (matter.Firm.Dice.Check(judge.Wisdom, 5))
                {
                    matter.AddDocument(Folders.Orders, DocumentCategories.Order, T.order_of_discharge, judge, hearing);
                    ++matter.ClientSatisfaction;
                    return At(OnClosed, hearing.TillDate);
                }

                // On a failed check the report gets a corrections version, satisfaction drops by
                // one, and `OnCorrections` follows when that work ends.
                var redo = matter.Schedule(T.estate_closing___corrections, 5, [paralegal], notBefore: hearing.TillDate);
                report.AddVersion(T.corrections, paralegal, redo);
                --matter.ClientSatisfaction;
                return At(OnCorrections, redo.TillDate);
            });
        }
    }
}
