/*
 * Prepares a protection petition and, after client review, files it and seeks an ex-parte
 * temporary order. Intake and conference are scheduled in sequence, the petition document follows,
 * and ClientReview.Of receives the rest as a callback. Inside that callback, the filing and the
 * ex-parte call are scheduled, and a further callback given to Defer decides the motion. Both
 * outcomes record an order, schedule service on the respondent a day after the ex-parte call,
 * charge for it and record a proof of service. The outcomes differ only in whether the flow goes
 * to OnTemporaryOrder or OnDenied.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The petition and the ex-parte motion are prepared together; the judge either grants a
/// temporary order or refuses it, and the respondent is served either way.
/// </summary>
public class ProtectionPetitionStep : ScenarioStep
{
    public ScenarioStep? OnTemporaryOrder { get; set; }
    public ScenarioStep? OnDenied { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var respondent = matter.RoleAssignments[ContactRoles.Respondent];
        var judge = matter.Assign(ContactRoles.Judge);
        var server = matter.Assign(ContactRoles.Process_Server);

        var intake = matter.Schedule(
            "The paralegal completes the client interview, collects documents, and drafts the safety plan and petition for protection",
            tenths: 6,
            required: [paralegal, matter.Client]);

        var conference = matter.Schedule(
            "Emergency intake conference: review the answers, vet the filed notes, and check prior filings",
            tenths: 8,
            required: [paralegal],
            notBefore: intake.TillDate);

        var petition = matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading, "Petition for Protection", paralegal, conference);

        return ClientReview.Of(matter, petition, paralegal, conference.TillDate, accepted =>
        {
            var filing = matter.Schedule(
                "The paralegal files the petition and ex-parte motion with the clerk after work ' before the courthouse closes for the weekend",
                tenths: 2,
                required: [paralegal],
                notBefore: accepted.TillDate);

            // Stores the filing appointment on the matter instead of only in a local, so it
            // outlives this callback.
            matter.Filing = filing;

            var exParte = matter.Schedule(
                "Judge's short call ' ex-parte review of the petition and emergency motion for a temporary order, without the respondent present",
                tenths: 3,
                required: [attorney, matter.Client, judge],
                notBefore: filing.TillDate);

            return Defer(matter, exParte, () =>
            {
                var att = matter.RoleAssignments[StaffRoles.Attorney];

                // A fixed target of 8 with no opposing modifier. The attorney is read again from
                // the role assignments inside the callback.
                if (matter.Firm.Dice.Check(att.Charisma, 8, att.Proficiency(matter.PracticeArea)))
                {
                    matter.AddDocument(Folders.Orders, DocumentCategories.Order, "Temporary Protective Order (Ex Parte, Emergency)", judge, exParte);

                    // Service starts no earlier than one day after the ex-parte call ends. The
                    // charge below passes 1m and 75m, the same figures as the denial branch.
                    var serve = matter.Schedule(
                        "The process server leaves the ex-parte order and the petition with the respondent, with the return of service filed the next morning",
                        tenths: 3,
                        required: [server, respondent],
                        notBefore: exParte.TillDate.AddDays(1));

                    matter.Charge(serve, "Process service", 1m, 75m);
                    matter.AddDocument(Folders.Pleadings, DocumentCategories.Certificate, "Proof of Service", server, serve);

                    return At(OnTemporaryOrder, serve.TillDate);
                }

                matter.AddDocument(Folders.Orders, DocumentCategories.Order, "Ex-Parte Motion Denied; Preliminary Hearing Set", judge, exParte);

                // This appointment requires the server and the respondent and starts no earlier
                // than a day after the call, so service goes ahead even when the motion is denied.
                // The charge and proof of service below are tied to it.
                var motionHearing = matter.Schedule(
                    "The ex-parte motion is refused without prejudice; the court schedules a preliminary protection hearing for a week out — service of the petition still goes forward",
                    tenths: 3,
                    required: [server, respondent],
                    notBefore: exParte.TillDate.AddDays(1));

                matter.Charge(motionHearing, "Process service", 1m, 75m);
                matter.AddDocument(Folders.Pleadings, DocumentCategories.Certificate, "Proof of Service", server, motionHearing);

                return At(OnDenied, motionHearing.TillDate);
            });
        });
    }
}
