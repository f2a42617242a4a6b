/*
 * Decides whether the client signs and funds the engagement. If the billing manager fails a
 * charisma check, the agreement stays unsigned: one is found or drafted, the client gets an email
 * nudge, and the scenario goes to OnUnsigned. Otherwise a signing meeting is held. Contingent
 * matters are marked signed and opened with no payment. Other matters need a nonzero payment
 * toward the retainer, which is billed or posted, held and receipted before work opens. With no
 * payment, Unfunded takes over; it counts Attempts on the step instance and closes the file from
 * the second attempt on.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The firm's paperwork turns around: the engagement agreement gets signed, which opens the
/// matter for work — and, when the matter it signs up for is contingent, work that's on spec.
/// </summary>
public class EngagementStep : ScenarioStep
{
    /// <summary>
    /// FindAgreement matches on this exact written name, so an existing agreement is reused only if
    /// it carries it.
    /// </summary>
    const string AgreementName = "Engagement Agreement";

    public ScenarioStep? OnEngaged {get;set;}

    /// <summary>Where the scenario goes when the client won't sign; <see langword="null"/>
    /// means the matter stops here.</summary>
    public ScenarioStep? OnUnsigned {get;set;}

    /// <summary>How many times the client's been asked to sign so far.</summary>
    public int Attempts {get;set;}
    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var billingManager = matter.RoleAssignments[StaffRoles.Billing_Manager];

        // A failed check skips the signing meeting entirely, so no payment is taken and no
        // engagement fields are tagged.
        if (!matter.Firm.Dice.Check(billingManager.Charisma, 7))
        {
            var unsigned = EnsureAgreement(matter, attorney);
            var follow = matter.Firm.Clock.Now.AddDays(3);
            // The nudge starts at whichever is later, the end of drafting or three days from now.
            // For example, if drafting ends in 5 days the nudge goes out on day 5; if it ends
            // tomorrow, on day 3.
            var nudgeStart = unsigned.Original.Work.TillDate > follow
                ? unsigned.Original.Work.TillDate
                : follow;
            var nudge = matter.SendEmail(
                billingManager, matter.Client,
                "The engagement agreement's ready to sign",
                1, nudgeStart, document: unsigned);
            nudge.WentWell = false;
            return At(OnUnsigned, nudge.TillDate);
        }

        var matterType = matter.Intake.MatterType;
        var signing = matter.Schedule(
            "Walk the client through the engagement agreement and have them sign", 3,
            [ billingManager, matter.Client ], OptionalPeople(matter));

        // If no agreement exists yet, it is created on the signing event itself, and MarkSigned
        // then adds no separate signed version.
        var agreement = AgreementAt(matter, attorney, signing);

        // Contingent matters skip the retainer entirely, so they can never reach Unfunded.
        if (matterType.Billing == FeeArrangement.Contingent)
        {
            MarkSigned(matter, agreement, signing);
            var opened = matter.Schedule(
                "Begin work on the matter", 3, [ paralegal ], notBefore: signing.TillDate);
            signing.WentWell = true;
            matter.Engagement = signing;
            TagEngagement(matter, signing);
            return At(OnEngaged, opened.TillDate);
        }

        // MarkSigned is deliberately left until after this check, so an unfunded client's
        // agreement gets no signed version.
        var payment = matter.Client.PaymentToward(matterType.Retainer);
        if (payment == decimal.Zero)
            return Unfunded(matter, billingManager, agreement);

        MarkSigned(matter, agreement, signing);
        Invoice? bill = null;
        // A flat fee is invoiced for the full retainer, and the payment is posted against that
        // invoice. Other arrangements post the payment as a retainer transaction with no invoice.
        if (matterType.Billing == FeeArrangement.Flat)
        {
            bill = matter.BillFee(billingManager, signing, matterType.Retainer);
            matter.Ledger.Post(signing, TransactionType.Payment, payment, invoice: bill);
        }
        else
        {
            matter.Ledger.Post(signing, TransactionType.Retainer, payment);
        }
        matter.Hold(payment);

        var receipt = matter.AddDocument(
            Folders.Billing,
            DocumentCategories.Financial_Record, $"Receipt for {payment:C}", billingManager, signing);
        var sent = matter.SendEmail(
            billingManager, matter.Client,
            $"Receipt for {payment:C}",
            1, signing.TillDate, document: receipt);
        // Work opens only after the receipt email has ended, so the next step follows the receipt
        // and not the signing.
        var open = matter.Schedule(
            "Begin work on the matter", 3, [ paralegal ], notBefore: sent.TillDate);
        signing.WentWell = true;
        matter.Engagement = signing;
        TagEngagement(matter, signing);
        return At(OnEngaged, open.TillDate);
    }

    /// <summary>
    /// Contingent matters get a 20% fee for workers' compensation and 33.33% for everything else.
    /// Non-contingent matters record the retainer as the advance instead. A statute date is tagged
    /// only when the deadline is positive, for example a 730-day deadline dates it 730 days after
    /// ReceivedOn.
    /// </summary>
    static void TagEngagement(Matter matter, CalendarEvent signing)
    {
        var matterType = matter.Intake.MatterType;
        matter.Tag(CustomFieldDefinitionPacketNames.Retainer_Date, signing);
        if (matterType.Billing == FeeArrangement.Contingent)
        {
            matter.Tag("How the firm bills the matter", "Contingent Fee", signing);
            var percentage = matterType.PracticeArea == PracticeAreas.Workers_Compensation ? 20m : 33.33m;
            matter.Tag(CustomFieldDefinitionPacketNames.ContingencyFee_Percentage, percentage, signing);
        }
        else
        {
            var billing = matterType.Billing == FeeArrangement.Flat ? "Flat Fee" : "Hourly Fee";
            matter.Tag("How the firm bills the matter", billing, signing);
            matter.Tag("Amount taken as an advance against fees", matterType.Retainer, signing);
        }

        if (matterType.FilingDeadlineDays > 0)
        {
            matter.Tag(CustomFieldDefinitionPacketNames.Statute_Date,
                matter.Intake.ReceivedOn.AddDays(matterType.FilingDeadlineDays), signing);
        }
    }

    /// <summary>The agreement the matter already has, or a fresh one drafted and dated for this
    /// signing.</summary>
    static DocumentFile EnsureAgreement(Matter matter, Person attorney)
    {
        var existing = FindAgreement(matter);
        if (existing is not null)
            return existing;

        // No notBefore is given, so the drafting is placed without being tied to any earlier
        // event.
        var drafting = matter.Schedule("Draft the engagement agreement", 2, [ attorney ]);
        return matter.AddDocument(
            Folders.Engagement,
            DocumentCategories.Agreement, AgreementName, attorney, drafting);
    }

    static DocumentFile AgreementAt(Matter matter, Person attorney, CalendarEvent signing)
    {
        var agreement = FindAgreement(matter)
            ?? matter.AddDocument(Folders.Engagement, DocumentCategories.Agreement, AgreementName, attorney, signing);
        return agreement;
    }

    /// <summary>
    /// When the agreement's original work is the signing event itself, the document was first made
    /// at this signing and already stands as signed.
    /// </summary>
    static void MarkSigned(Matter matter, DocumentFile agreement, CalendarEvent signing)
    {
        if (!ReferenceEquals(agreement.Original.Work, signing))
            agreement.AddVersion("Engagement Agreement – Signed", matter.Client, signing);
    }

    static DocumentFile? FindAgreement(Matter matter)
    {
        // Attachments are skipped, so a copy of the agreement attached to an email is never
        // mistaken for the agreement itself.
        return matter.RootFolder.AllDocuments().FirstOrDefault(file => !file.IsAttachment && file.AsWritten == AgreementName);
    }

    /// <summary>
    /// Attempts lives on the step instance, so it carries across every Invoke made on this same
    /// step.
    /// </summary>
    ScenarioStepResult Unfunded(Matter matter, Person billingManager, DocumentFile agreement)
    {
        Attempts += 1;
        var versions = agreement.Versions;
        // Uses the end of the agreement's latest version. This assumes Versions has at least one
        // entry.
        var start = versions[^1].Work.TillDate;
        var follow = matter.Firm.Clock.Now.AddDays(3);
        var after = start > follow ? start : follow;
        // Threads the email as a reply to the most recent communication addressed to the client,
        // or starts a new thread if there is none.
        var message = matter.Communications.LastOrDefault(m => m.To.Contains(matter.Client))?.Work;

        // The first call, with Attempts at 1, sends a balance-due nudge. From the second call
        // onward the file is closed and the next step is null, which ends the scenario.
        if (Attempts >= 2)
        {
            var close = matter.SendEmail(
                billingManager, matter.Client,
                "Closing your file – no retainer received",
                1, after, document: agreement, inReplyTo: message);
            close.WentWell = false;
            matter.Tag(CustomFieldDefinitionPacketNames.Rejection_Date, close);
            matter.Tag(CustomFieldDefinitionPacketNames.Rejection_Reason, "Retainer never arrived", close);
            matter.Tag(CustomFieldDefinitionPacketNames.Intake_Status, "Matter Declined", close);
            matter.Tag(CustomFieldDefinitionPacketNames.Intake_Lost_Reason, "Retainer never arrived", close);
            return At(null, close.TillDate);
        }

        var nudge = matter.SendEmail(
            billingManager, matter.Client,
            "Balance due on your engagement agreement", 1, after, document: agreement, inReplyTo: message);
        nudge.WentWell = false;
        return At(OnUnsigned, nudge.TillDate);
    }
}
