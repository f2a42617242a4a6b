/*
 * Makes one service attempt per Invoke, starting no earlier than a day after the firm clock's
 * current time, and decides it by a Dexterity check on the process server. Success schedules
 * service and a proof filing and goes to OnServed. A failure increments Attempts, which lives on
 * the step instance. After the first failure, a failed call is recorded and the flow goes to
 * OnNotServed. From the second failure on, alternate service is used and the flow still goes to
 * OnServed.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The process server tries to serve the respondent, starting the next day. A failed first
/// attempt is retried; after a second failure, alternate service by mail is used.
/// </summary>
public class ServiceOfProcessStep : ScenarioStep
{
    public ScenarioStep? OnServed { get; set; }
    public ScenarioStep? OnNotServed { get; set; }

    /// <summary>
    /// Counts failed attempts only and is never reset here, so a success after one failure leaves
    /// it at 1.
    /// </summary>
    public int Attempts { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var respondent = matter.RoleAssignments[ContactRoles.Respondent];
        var server = matter.Assign(ContactRoles.Process_Server);

        var attempt = matter.Firm.Clock.Now.AddDays(1);

        if (matter.Firm.Dice.Check(server.Dexterity))
        {
            var served = matter.Schedule(
                "The process server serves the respondent and files the proof of service; the respondent confirms receipt and service of legal documents",
                tenths: 3,
                required: [server, respondent],
                notBefore: attempt);

            // WentWell is set on the served appointment and on the failed call, but not on the
            // alternate-service appointment.
            served.WentWell = true;

            matter.Charge(served, "Process service", 1m, 85m);

            var proof = matter.Schedule(
                "The paralegal files the certificate of service and notes the hearing date on the matter calendar",
                tenths: 2,
                required: [paralegal],
                notBefore: served.TillDate);

            matter.AddDocument(Folders.Pleadings, DocumentCategories.Certificate, "Proof of Service", server, served);

            return At(OnServed, proof.TillDate);
        }

        Attempts++;

        // With Attempts at 1, the failed call is recorded. At 2 or more, the alternate path runs,
        // charged with 75m instead of the 85m used for a personal attempt.
        if (Attempts >= 2)
        {
            // Second failed attempt: alternate service by mail.
            var mailed = matter.Schedule(
                "A regular — not certified — second service attempt at the same residence; when no one answers, the firm records the alternate-service and mail evidence and advises the court before the hearing",
                tenths: 3,
                required: [server],
                notBefore: attempt);

            matter.Charge(mailed, "Process service", 1m, 75m);

            matter.AddDocument(Folders.Pleadings, DocumentCategories.Certificate, "Proof of Service / Alternate-Mail Notice", server, mailed);
            matter.Tag(@"Alternate Service", @"Regular mail to the respondent's last known address, with all earlier attempts and proof of mailing on record.", mailed);

            return At(OnServed, mailed.TillDate);
        }

        var no = matter.Schedule(
            "The process server makes a residence call — no answer, no mail posted at the door, and a neighbor confirms they have not seen the respondent. The firm notes the lockout and re-dispatches",
            tenths: 5,
            required: [server],
            notBefore: attempt);

        no.WentWell = false;

        matter.Charge(no, "Process service", 1m, 85m);

        return At(OnNotServed, no.TillDate);
    }
}
