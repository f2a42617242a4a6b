/*
 * Two steps in a property closing. Each reads its parties from the matter's role assignments,
 * schedules dated work and documents, and returns the next step and when it starts. The settlement
 * step decides immediately, from a dice check against the lender's Wisdom. The title step leaves
 * its decision to Defer, so the check against the seller's Wisdom runs only once the report work
 * is done. Run, in the base class, then turns whatever each step scheduled into a task.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

// One number drives whether the title defect clears before closing.
public class SettlementStep : ScenarioStep
{
    public ScenarioStep? OnClosed  { get; set; }
    public ScenarioStep? OnDelayed { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        // The ! only silences null warnings; nothing here checks that these roles are filled
        // before they are used.
        var attorney  = matter.RoleAssignments[StaffRoles.Attorney]!;
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal]!;
        var seller    = matter.RoleAssignments[ContactRoles.Seller]!;
        var title     = matter.RoleAssignments[ContactRoles.Title_Agent]!;
        var lender    = matter.Assign(ContactRoles.Lender);

        var prep = matter.Schedule(
            "Prepare closing package",
            tenths:     10,
            required: [paralegal]
            );

        // A failed check skips the closing entirely. Only a monitoring task is booked, starting at
        // least seven days after the package is done: a package ending on day 10 means monitoring
        // begins on day 17 or later.
        if (!matter.Firm.Dice.Check(lender.Wisdom))
        { 
            var delay = matter.Schedule(
                    "Monitor the title clearance instead",
                    tenths:     3,
                    required: [paralegal],
                    notBefore:       prep.TillDate.AddDays(7)
                    );
            
            return At(OnDelayed, delay.TillDate);
        }

        // IF above not met...
        var digest = matter.Schedule(
            "Prepare closing statement summary",
            tenths:     5,
            required: [attorney, matter.Client],
            notBefore:       prep.TillDate
            );

        // The session waits at least 14 days after the summary ends, so a summary ending on day 12
        // puts settlement on day 26 or later.
        var settlement = matter.Schedule(
            "Attend settlement session",
            tenths:     15,
            required: [attorney, matter.Client, seller, title],
            optional: OptionalPeople(matter),
            notBefore:       digest.TillDate.AddDays(14)
            );

        matter.AddDocument(Folders.Agreements, DocumentCategories.Financial_Record, "HUD-1 Settlement Statement",        lender, prep);


        // Kept so the executed deed can be handed to the recording step below.
        var deed = matter.AddDocument(Folders.Instruments,   DocumentCategories.Deed, "Warranty Deed (executed)",              seller, settlement);


        matter.AddDocument(Folders.Instruments,   DocumentCategories.Deed, "Deed of Trust (executed)",              lender, settlement);

        matter.AddDocument(Folders.Agreements,    DocumentCategories.Agreement, "Loan Agreement and Note",                  lender, settlement);

        matter.AddDocument(Folders.Agreements,    DocumentCategories.Financial_Record, "Settlement Agent Closing Instructions",  title, settlement);

        // The purchase price is used when that field has an amount; otherwise the loan amount is
        // used, and otherwise null is recorded.
        decimal? price = matter.Field("PurchasePrice")?.Amount ?? matter.Field("LoanAmount")?.Amount;


        matter.RecordSettlement(settlement, price );

        // The recording office records the deed just executed.
        Hand<RecordingStep>(step => step.Input_Deed = deed, OnClosed);

        // Hand sets the deed only when OnClosed is a RecordingStep; any other next step receives
        // nothing.
        return At(OnClosed, settlement.TillDate);
    }
}

// The settlement agent examines for and clears liens and defects.
public class TitleExaminationStep : ScenarioStep
{
    public ScenarioStep? OnClearTitle  { get; set; }
    public ScenarioStep? OnTitleDefect { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney   = matter.RoleAssignments[StaffRoles.Attorney]!;
        var paralegal  = matter.RoleAssignments[StaffRoles.Paralegal]!;
        var seller     = matter.RoleAssignments[ContactRoles.Seller]!;
        var title      = matter.RoleAssignments[ContactRoles.Title_Agent]!;
        var ask        = matter.SendEmail(paralegal, title, "Request for Title Examination",        2);

        var order = matter.Schedule(
            "Order title examination for liens and defects",
            tenths:        20,
            required: [title],
            notBefore:          ask.TillDate.AddDays(3)
            );

        matter.Charge(order, "Title examination",                  1m, 350m);

        // The report is linked to the order event, so it carries that work's timing.
        var abstract_ = matter.AddDocument(
            Folders.Discovery, DocumentCategories.Report,
            "Title examination report", title, order
            );
        var answer = matter.ReceiveEmail(title, paralegal,
            "Title examination report", order.TillDate,
            abstract_, ask);
            
        var examination = matter.Schedule(
            "Render a title report for the settlement",
            tenths:        10,
            required: [paralegal],
            optional: OptionalPeople(matter),
            notBefore:          answer.TillDate);

            // Defer returns no next step yet. The dice roll happens when the examination event
            // finishes, and is skipped if the matter has closed or been withdrawn by then.
            return Defer(matter, examination, () => matter.Firm.Dice.Check(seller.Wisdom)
               // No outstanding lien remains.

                ? At(OnClearTitle, examination.TillDate)

                // A defect surfaces. The attorney corrects it.
                : Remedy());

        // IF title is defective...
        ScenarioStepResult Remedy()
        {
            // Scheduled only at decision time, after the examination ends; the defect path resumes
            // once the correction is finished.
            var correct = matter.Schedule(
                "Prepare the corrective instrument",
                tenths:        3,
                required: [attorney],
                notBefore:          examination.TillDate
                );

            matter.AddDocument(
                Folders.Correspondence, DocumentCategories.Letter,
                "Corrective instrument",                    attorney, correct);

            return At(OnTitleDefect, correct.TillDate);
        }
    }
}
