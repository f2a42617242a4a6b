using System.Linq; // FirstOrDefault
               // Sum
               // ToList
               // Where

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Monthly billing, overhead, and collections for the firm's open matters.
/// </summary>
public class MonthlyBilling
{
    /// <summary>Firm.</summary>
    public required Firm Firm { get; init; }

    /// <summary>Title of the notice to stop work.</summary>
    public const string StopWorkNotice = "Stop Work Notice";

    /// <summary>
    /// Starts at the default DateTime, so the first call always runs.
    /// </summary>
    private DateTime _due;
    /// <summary>Due.</summary>
    public DateTime Due => _due;

    /// <summary>
    /// Runs any due change based on the current time.
    /// </summary>
    public void RunWhenDue()
    {
        var now = Firm.Clock.Now;

        if (now < _due)
        {
            return;
        } // if

        // Advanced before any work. Anything skipped below waits for the next month, and later
        // calls this month return early.
        _due = Firm.Clock.StartOfNextMonth;

        PayOverhead();

        // A matter with no OpenedOn fails the comparison and is left out.
        var accounts = Firm.Matters
            .Where(x =>
                x.OpenedOn <= now
                && x.ClosedOn == null)
            .ToList();
        // All invoices go out before any collection, so Behind counts this month's invoice among
        // the unpaid ones.
        foreach (var matter in accounts)
        {
            Invoice(matter);
        } // foreach
        foreach (var matter in accounts)
        {
            Collect(matter);
        } // foreach
    } // public void RunWhenDue()

    /// <summary>
    /// A bill for time and expenses.
    /// </summary>
    /// <param name="matter">The matter to bill.</param>
    /// <remarks>
    /// Only an hourly matter bills for time.
    /// </remarks>
    private static void Invoice(Matter matter)
    {
        // Time on other fee arrangements is left out of the amount, so a matter with only time
        // gets no invoice.
        var hourly = matter.Intake.MatterType.Billing == FeeArrangement.Hourly;
        var time = hourly
            ? matter.UnbilledTime.Sum(x => x.Amount)
            : decimal.Zero;
        var expense = matter.UnbilledExpenses.Sum(x => x.Total);
        if (time == decimal.Zero && expense == decimal.Zero)
        {
            return;
        } // if

        var firmManager = matter.RoleAssignments[StaffRoles.Billing_Manager];
        var delivery = matter.Schedule(
            name: $"Invoice for {time + expense:c}.",
            tenths: 1,
            required: [firmManager]);

        matter.Bill(firmManager, delivery, hourly);
    } // private static void Invoice(Matter matter)

    /// <summary>
    /// Paying of the monthly overhead bills.
    /// </summary>
    /// <remarks>
    /// Paid centrally from the Firm's balance so the date does not depend on which portfolio
    /// the matter belongs to.
    /// </remarks>
    private void PayOverhead()
    {
        // With no billing manager working, this month's overhead is skipped and never made up.
        var manager = Firm.Working(StaffRoles.Billing_Manager).FirstOrDefault();
        if (manager == null)
        {
            return;
        } // if

        var overhead = Firm.MonthlyOverhead();
        Firm.Schedule(
            name: "Monthly expenses",
            tenths: 2,
            required: [manager]);
        Firm.Spend(overhead);
    } // private void PayOverhead()

    /// <summary>
    /// Collecting of us getting paid.
    /// </summary>
    /// <param name="matter">The matter to collect on.</param>
    /// <remarks>
    /// Pulling the due bill from a client and cashing it out, or pausing work when the account
    /// goes unpaid.
    /// </remarks>
    private void Collect(Matter matter)
    {
        // With no transactions there is nothing owed and no date to start from; [^1] would throw
        // on an empty list.
        if (matter.Ledger.Transactions.Count == 0)
        {
            return;
        } // if
        // The collection exchange cannot begin before the matter's last transaction.
        var after = matter.Ledger.Transactions[^1].Date;

        if (matter.Ledger.Owed > decimal.Zero)
        {
            // Later decisions start after the payment exchange ends.
            after = AskForPayment(
                matter: matter,
                after: after);
        } // if

        // At most one branch runs each month. Status and Owed are read after any payment, so a
        // stopped matter paid in full this month resumes now.
        if (matter.Status == MatterStatus.Open
            && Behind(matter))
        {
            ConsiderStoppingWork(
                matter: matter,
                after: after);
        }
        else if (matter.Status == MatterStatus.Stopped
            && matter.Ledger.Owed == decimal.Zero)
        {
            ResumeWork(
                matter: matter,
                after: after);
        }
        else if (matter.Status == MatterStatus.Stopped && HasBeenStoppedTooLong(matter))
        {
            ConsiderWithdrawing(
                matter: matter,
                after: after);
        } // if-else
    } // private void Collect(Matter matter)

    /// <summary>
    /// Whether the client's bill has run behind.
    /// </summary>
    private bool Behind(Matter matter)
    {
        // Two or more unpaid invoices means an older bill is still open, whatever the fee
        // arrangement. For flat fees, a missing OpenedOn makes the date test false.
        if (matter.UnpaidInvoices.Count() > 1)
        {
            return true;
        } // if

        // A flat-fee matter is behind when a balance is owed more than 60 days after it was
        // opened.
        return matter.Intake.MatterType.Billing == FeeArrangement.Flat
            && matter.Ledger.Owed > decimal.Zero
            && matter.OpenedOn?.AddDays(60d) < Firm.Clock.Now;
    } // private bool Behind(Matter matter)

    /// <summary>
    /// Sending of the client a bill to pay.
    /// </summary>
    /// <remarks>
    /// Any invoices the client has yet to pay are enclosed
    /// and the payment is allocated against them.
    /// </remarks>
    /// <param name="matter">The matter billed against.</param>
    /// <param name="after">The earliest the bill can go out.</param>
    /// <returns>When the last message of the exchange is delivered.</returns>
    private static DateTime AskForPayment(
        Matter matter,
        DateTime after)
    {
        var manager = matter.RoleAssignments[StaffRoles.Billing_Manager];
        var owed = matter.Ledger.Owed;
        // Taken before the payment so the request encloses every invoice that was unpaid when it
        // was sent.
        var unpaid = matter.UnpaidInvoices.ToList();
        var delivery = matter.SendEmail(
            from: manager,
            to: matter.Client,
            subject: $"I see your account has a balance of {owed:c}.",
            tenths: 1,
            notBefore: after);
        if (unpaid.Count > 0)
        {
            matter.Enclose(delivery, unpaid);
        } // if

        var payment = matter.Client.PaymentToward(owed);
        // A client who pays nothing ends the exchange at the request's delivery.
        if (payment == decimal.Zero)
        {
            return delivery.TillDate;
        } // if

        var mailed = matter.Schedule(
            name: $"Mail the client's payment of {payment:c}.",
            tenths: 1,
            required: [manager],
            notBefore: delivery.TillDate);
        // Read again in the order UnpaidInvoices yields, which is the order Allocate fills them.
        var applied = matter.UnpaidInvoices.ToList();
        matter.Ledger.Post(
            work: mailed,
            type: TransactionType.Payment,
            amount: payment,
            applyTo: applied);

        // Flat-fee payments go to Hold instead of straight into the firm's balance.
        if (matter.Intake.MatterType.Billing == FeeArrangement.Flat)
        {
            matter.Hold(payment);
        }
        else
        {
            matter.Firm.Collect(payment);
        } // if-else

        var record = matter.AddDocument(
            Folders.Billing,
            DocumentCategories.Financial_Record,
            $"{payment:c} client payment",
            author: manager,
            work: mailed);

        // Threaded on the request so the receipt follows it in the same exchange.
        return matter.SendEmail(
            from: manager,
            to: matter.Client,
            subject: $"{payment:c} client payment",
            tenths: 1,
            notBefore: mailed.TillDate,
            document: record,
            inReplyTo: delivery).TillDate;
    } // private static DateTime AskForPayment(...)

    /// <summary>
    /// A decision whether to send the client a notice that stops work.
    /// </summary>
    /// <param name="matter">The matter being considered for stopping work.</param>
    /// <param name="after">The earliest the decision can take place.</param>
    /// <remarks>
    /// With the billing manager's wisdom checked against the charisma-influenced DC
    /// <c>10 + Dice.Modifier(client.Charisma)</c>.
    /// </remarks>
    private void ConsiderStoppingWork(
        Matter matter,
        DateTime after)
    {
        var manager = matter.RoleAssignments[StaffRoles.Billing_Manager];
        // A failed check sends no notice. The matter is still behind, so it is checked again next
        // month. A client Modifier of +2 makes the difficulty 12.
        if (!matter.Firm.Dice.Check(
            score: manager.Wisdom,
            difficulty: 10 + matter.Firm.Dice.Modifier(matter.Client.Charisma),
            bonus: 0))
        {
            return;
        } // if

        var decision = matter.Schedule(
            name: "Consider stopping work for unpaid balance.",
            tenths: 2,
            required: [manager, matter.Client],
            notBefore: after);
        matter.AddDocument(
            Folders.Correspondence,
            DocumentCategories.Notice,
            StopWorkNotice,
            author: manager,
            work: decision);
        // Recording the decision here is what the Stopped branches in Collect act on later.
        matter.StopNotice = decision;
    } // private void ConsiderStoppingWork(...)

    /// <summary>
    /// The resuming of work once the client's account is paid in full.
    /// </summary>
    /// <param name="matter">The matter to resume work on.</param>
    /// <param name="after">The earliest the resumption can take place.</param>
    private void ResumeWork(
        Matter matter,
        DateTime after)
    {
        var manager = matter.RoleAssignments[StaffRoles.Billing_Manager];
        var letter = matter.SendEmail(
            from: manager,
            to: matter.Client,
            subject: "Your account is paid in full.",
            tenths: 1,
            notBefore: after);
        matter.Note("Work resumed", letter);
        // Clearing the notice ends the stop, so the matter is treated as open again.
        matter.StopNotice = null;
    } // private void ResumeWork(...)

    /// <summary>
    /// Whether work has been stopped for long enough to consider withdrawing.
    /// </summary>
    private bool HasBeenStoppedTooLong(Matter matter) =>
        matter.WorkStoppedOn?.AddMonths(3) < Firm.Clock.Now;

    /// <summary>
    /// A decision whether to withdraw from a matter whose client never pays.
    /// </summary>
    /// <param name="matter">The matter being considered for withdrawal.</param>
    /// <param name="after">The earliest the decision can take place.</param>
    /// <remarks>
    /// With the attorney's wisdom checked against the charisma-influenced DC
    /// <c>10 + Dice.Modifier(client.Charisma)</c>.
    /// </remarks>
    private void ConsiderWithdrawing(
        Matter matter,
        DateTime after)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var manager = matter.RoleAssignments[StaffRoles.Billing_Manager];
        // Same roll as stopping work, but using the attorney's wisdom; a failure leaves the matter
        // stopped until next month.
        if (!matter.Firm.Dice.Check(
            score: attorney.Wisdom,
            difficulty: 10 + matter.Firm.Dice.Modifier(matter.Client.Charisma),
            bonus: 0))
        {
            return;
        } // if

        var decision = matter.Schedule(
            name: "Consider withdrawing for nonpayment.",
            tenths: 3,
            required: [attorney, manager],
            notBefore: after);
        // Recorded before diverting so the withdrawal workflow starts with the decision already
        // set.
        matter.WithdrawalDecision = decision;
        matter.Divert(
            scenario: Workflows.Withdrawal());
    } // private void ConsiderWithdrawing(...)
} // public class MonthlyBilling
