/*
 * Runs a records request against the other side and then reviews what comes back. The request is
 * drafted, recorded and emailed, and a Constitution check on the opposing party decides at once
 * whether they cooperate. If they don't, a motion to compel and a hearing are inserted, which push
 * back the date the records can arrive. Then come, in sequence: the response; the reply email
 * enclosing the produced items; a charge based on the item count; a reconciliation whose length
 * depends on that count; and a closing decision. The flow ends at OnProduced or OnCompelled,
 * chosen by the same cooperation flag.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Written requests for the respondent's records. If the other side doesn't cooperate, a motion
/// to compel and a hearing come first; the production is then reviewed, reconciled in a memorandum
/// and the relief requests are settled.
/// </summary>
public class RequestForProductionStep : ScenarioStep
{
    public ScenarioStep? OnProduced { get; set; }
    public ScenarioStep? OnCompelled { get; set; }

    /// <summary>
    /// Twelve record descriptions, handed to DiscoveryProduction.InAnswerTo as the material for the
    /// production.
    /// </summary>
    private static readonly string[] Records =
    {
        "Petition for a protective order and the ex-parte motion filed",
        "Ex-parte order entered and certificate of service",
        "Respondent's record of prior acts against this petitioner — police reports, calls for service, filed criminal charges",
        "Central registry clearance obtained for placement of the order; concerns about the petitioner's availability to appear at the hearing, and child-custody arrangements if children are involved",
        "Final protective order entered in the other party's own filing against this respondent",
        "Additional record 6",
        "Additional record 7",
        "Additional record 8",
        "Additional record 9",
        "Additional record 10",
        "Additional record 11",
        "Additional record 12",
    };

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var opposing = OtherSide.Of(matter);

        var request = matter.Schedule(
            "The paralegal drafts and serves the protection-order database request plus written requests for the respondent's record of conduct, registry placement, and prior criminal history",
            tenths: 10,
            required: [paralegal]);

        var served = matter.AddDocument(Folders.Discovery, DocumentCategories.Discovery_Request, "Request for Protective Order Records, Custody, and Related Orders", paralegal, request);

        var sent = matter.SendEmail(paralegal, opposing, "Records request — natural-person communication", tenths: 1, notBefore: request.TillDate, document: served);

        // The earliest date the response may start: thirty days after the email ends. It is moved
        // later below when the other side doesn't cooperate.
        var suit = sent.TillDate.AddDays(30);

        // Decided immediately rather than in a Defer callback, and used again at the end to pick
        // the next step.
        var cooperated = matter.Firm.Dice.Check(opposing.Constitution);

        if (!cooperated)
        {
            // The other side doesn't cooperate: a motion to compel, then a hearing on it.
            var judge = matter.Assign(ContactRoles.Judge);

            var filing = matter.Schedule(
                "The attorney drafts and files a written motion to compel production of the respondent's records and for sanctions for non-cooperation; service is made on the respondent's response pocket",
                tenths: 6,
                required: [attorney],
                notBefore: suit);

            matter.AddDocument(Folders.Pleadings, DocumentCategories.Motions, "Motion to Compel Production of Records and for Sanctions", attorney, filing);

            var hearing = matter.Schedule(
                "Hearing on the motion to compel: the court orders production and, if needed, a ruling — with the protection-order placement records in hand before any record relief goes on the petition",
                tenths: 8,
                required: [attorney, opposing, judge],
                notBefore: filing.TillDate.AddDays(14));

            // Replaces the thirty-day date with the end of the hearing. The hearing waits fourteen
            // days after the filing, and the filing waits for the thirty-day date.
            suit = hearing.TillDate;
        }

        var response = matter.Schedule(
            "Records requested on the database-and-records request arrive — the respondent's prior protection orders (orders and returns), the record of conduct toward this petitioner (police reports, incident reports, calls for service), registry placement, and any criminal history — honored in good faith, some after a motion to compel",
            tenths: 20,
            required: [opposing],
            notBefore: suit);

        // The reply arrives at the response's end time and refers back to the sent email.
        var reply = matter.ReceiveEmail(opposing, paralegal, "Re: Records request", response.TillDate, null, sent, null);

        var production = DiscoveryProduction.InAnswerTo(matter, served, opposing, response, Records);

        matter.Enclose(reply, production);

        // Passes production.Count * 4 and 0.25m to Charge; for example, a production of 12 items
        // gives 48 and 0.25m.
        matter.Charge(response, "Review, redaction, and service of the public-safety records", production.Count * 4, 0.25m);

        // Integer division, then clamping to the range 8 to 40. For example, 12 items give 4,
        // which is raised to 8, and 150 items give 50, which is cut to 40. The result is passed as
        // tenths.
        int hours = System.Math.Clamp(production.Count / 3, 8, 40);

        var improve = matter.Schedule(
            $"The attorney and paralegal reconcile {production.Count} saved record items against the final summons and protection-order petition — the prior orders, the record of conduct, the registry placement, and the custody questions — and file a supplemental disclosure of anything material",
            tenths: hours,
            required: [paralegal],
            notBefore: reply.TillDate);

        matter.AddDocument(Folders.Work_Product, DocumentCategories.Memorandum, "Public-Safety Records Reconciliation Memorandum", paralegal, improve);

        var close = matter.Schedule(
            "The decision-maker decides whether the petition will advance on requested protection orders alone, or under the current model with legislatively earned relief — then drafts the final relief requests and publishes them",
            tenths: 10,
            required: [attorney],
            optional: OptionalPeople(matter),
            notBefore: improve.TillDate);

        // Cooperation leads to OnProduced and non-cooperation to OnCompelled, both at the end of
        // the closing decision.
        return At(cooperated ? OnProduced : OnCompelled, close.TillDate);
    }
}
