/*
 * Runs the probate-petition stage. The paralegal drafts the petition and the attorney files it,
 * with an extra revision on a failed Intelligence check. After client review comes the
 * proof-of-will hearing with court fees, and the heir is notified. Two nested `Defer` callbacks
 * then decide the outcome. If the heir's Wisdom check passes, a decree follows 21 days after
 * notice. Otherwise opposing counsel files objections and a contest is held, and the attorney's
 * check against counsel decides between `OnAdmitted` and `OnRejected`. The Heir role must already
 * be assigned. The judge and, when needed, opposing counsel are assigned here.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The <i>Petition</i> is filed before the <i>judge</i>; an <i>Order</i> admits the will to probate, or
/// objections from the <i>Heir</i>s or a challenge to the will's validity put the estate into litigation.
/// </summary>
public class ProbateApplicationStep : ScenarioStep
{
    public ScenarioStep OnAdmitted { get; set; } = null!;
    public ScenarioStep OnRejected { get; set; } = null!;

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var heir = matter.RoleAssignments[ContactRoles.Heir];
        var judge = matter.Assign(ContactRoles.Judge);
        var drafting = matter.Schedule(T.petition_for_probate___drafting, 12, [paralegal]);
        var application = matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading, T.petition_for_probate, paralegal, drafting);
        var filing = matter.Schedule(T.petition_for_probate___revisions_and_filing, 4, [attorney], notBefore: drafting.TillDate);
        if (!matter.Firm.Dice.Check(paralegal.Intelligence, 7))
        {
            filing = matter.Schedule(T.petition_for_probate___revisions, 5, [paralegal], notBefore: filing.TillDate);
            application.AddVersion(T.filing_copy, paralegal, filing);
        }
        return ClientReview.Of(matter, application, paralegal, filing.TillDate, accepted =>
        {
            var hearing = matter.Schedule(T.petition_for_probate___proof_of_will, 3, [paralegal], notBefore: accepted.TillDate);
            matter.Charge(hearing, T.court_fees, 1, 365);
            // The hearing is marked as going well before the Dexterity check, and is replaced by
            // `Redo` if the check fails.
            hearing.WentWell = true;
            if (!matter.Firm.Dice.Check(paralegal.Dexterity, 5))
            {
                hearing = matter.Redo(hearing, T.subpoena_of_witnesses__mishaps, 3, [paralegal], 1);
            }

            // Assigned after the possible redo, so `matter.Filing` refers to the hearing that
            // actually stands.
            matter.Filing = hearing;
            // The notice to the heir is sent when the hearing ends, with the petition attached.
            var notice = matter.SendEmail(paralegal, heir, T.petition_for_probate__notice_to_heirs, 1, hearing.TillDate, application);
            return Defer(matter, notice, () =>
            {
                if (matter.Firm.Dice.Check(heir.Wisdom, 8))
                {
                    var administration = matter.Schedule(T.decree_of_administration_of_estate, 3, [attorney, matter.Client, judge], OptionalPeople(matter), notice.TillDate.AddDays(21));
                    matter.AddDocument(Folders.Orders, DocumentCategories.Order, T.order_admitting_the_will_to_probate, judge, administration);
                    return At(OnAdmitted, administration.TillDate);
                }

                var counsel = matter.Assign(ContactRoles.Opposing_Counsel);
                // Objections start 14 days after the notice ends. The contest is set 30 days after
                // the objections end.
                var objections = matter.Schedule(T.application_for_adjudication_of_probate__will_contest, 10, [heir, counsel], notBefore: notice.TillDate.AddDays(14));
                matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading, T.objections_to_the_probate_of_the_will, counsel, objections);
                var contest = matter.Schedule(T.evidence_of_ratification_of_document, 20, [attorney, matter.Client, heir, counsel, judge], OptionalPeople(matter), objections.TillDate.AddDays(30));
                return Defer(matter, contest, () =>
                {
                    // The attorney is read from `RoleAssignments` again when the contest resolves,
                    // rather than reusing the earlier local.
                    var counselFor = matter.RoleAssignments[StaffRoles.Attorney];
                    // The target is 11 plus the modifier from opposing counsel's Intelligence; for
                    // example, a modifier of 2 gives 13. The attorney's proficiency in the
                    // matter's practice area is passed as well.
                    if (matter.Firm.Dice.Check(counselFor.Intelligence, 11 + matter.Firm.Dice.Modifier(counsel.Intelligence), counselFor.Proficiency(matter.PracticeArea)))
                    {
                        matter.AddDocument(Folders.Orders, DocumentCategories.Order, T.order_admitting_the_will_to_probate, judge, contest);
                        // This decree follows the contest directly, with no judge and no 21-day
                        // wait, unlike the uncontested path.
                        var admitted = matter.Schedule(T.decree_of_administration_of_estate, 3, [counselFor, matter.Client], notBefore: contest.TillDate);
                        return At(OnAdmitted, admitted.TillDate);
                    }

                    // On rejection satisfaction drops by one, and `OnRejected` follows a further
                    // 5-unit activity.
                    matter.AddDocument(Folders.Orders, DocumentCategories.Order, T.order_rejecting_the_will_to_probate, judge, contest);
                    var refusal = matter.Schedule(T.evidence_of_ratification_of_document, 5, [counselFor, matter.Client], notBefore: contest.TillDate);
                    --matter.ClientSatisfaction;
                    return At(OnRejected, refusal.TillDate);
                });
            });
        });
    }
}
