using static UniversalMigrator.Extract.Simulation.Data.Jargon;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The end of a matter: record the contingent fee, settle or write off the account, and
/// return any unearned balance. Only the first step reached earns the money.
/// </summary>
public class SettleAccountStep: ScenarioStep {

	/// <summary>
	/// The step that follows once the account is settled.
	/// </summary>
	public ScenarioStep OnSettled { get; set; }

	/// <summary>
	/// The step that follows while money is still unbilled or owed.
	/// </summary>
	public ScenarioStep OnOutstanding { get; set; }

	/// <inheritdoc/>
	public override ScenarioStepResult Invoke(Matter matter) {
		var manager = matter.RoleAssignments[StaffRoles.Billing_Manager];
		// A withdrawn matter earns no contingent fee, and its debt is written off instead of being
		// chased.
		var withdrawn = matter.Status == MatterStatus.Withdrawn;
		if (!withdrawn) {
			ChargeContingentFee(matter, manager);
		}
		// Unbilled time counts only under hourly billing, while unbilled expenses count under
		// every arrangement.
		var unbilled = (matter.Intake.MatterType.Billing == FeeArrangement.Hourly
				? matter.UnbilledTime.Sum(x => x.Amount) : 0m)
			+ matter.UnbilledExpenses.Sum(x => x.Total);
		var outstanding = matter.Ledger.Owed > 0 && !withdrawn;
		// A final statement is due on the seventh day of next month, and the account is settled on
		// a later pass through this step.
		if(unbilled > 0 || outstanding) {
			var statement = matter.Firm.Clock.StartOfNextMonth.AddDays(7);
			var bill = matter.Schedule(PrepareFinalStatementLetter, 1, [manager], notBefore: statement);
			return At(OnOutstanding, bill.TillDate);
		}
		// This is reached only after nothing is unbilled, so the written-off balance is the final
		// one.
		if(withdrawn && matter.Ledger.Owed > 0) {
			var write =  matter.Ledger.Owed ;
			var auditTrailRow = matter.Schedule($"{WriteOffLetter} balance of {write:c0}", 1, [manager]);
			matter.Ledger.Post(auditTrailRow, TransactionType.WriteOff, write);
		}
		// Under a flat fee all held money is earned before the credit is read, so a flat fee
		// leaves no refund from the held money.
		if(matter.Intake.MatterType.Billing == FeeArrangement.Flat) {
			matter.Earn(matter.Held);
		}
		// Any credit still left is refunded, and it is posted to the ledger before the money is
		// returned.
		var refund = matter.Ledger.Credit;
		if(refund > 0) {
			var auditor = matter.Schedule($"{RefundRetainerLetter} {refund:c0}", 2, [manager]);
			matter.Ledger.Post(auditor, TransactionType.Refund, refund);
			matter.Refund(refund);
		}
		var settlement = matter.Schedule(CloseFilesLetter, 2, [manager]);
		return At(OnSettled, settlement.TillDate);
	}

	/// <summary>
	/// Bills a contingent percentage of the recovery on record, when there was one.
	/// </summary>
	/// <param name="matter">The case.</param>
	/// <param name="billingManager">Posts the fee.</param>
	private static void ChargeContingentFee(Matter matter, Person billingManager) {
		var matterType = matter.Intake.MatterType;
		if (matterType.Billing != FeeArrangement.Contingent) {
			return;
		}
		// A dissatisfied client yields no contingent fee.
		if(matter.ClientSatisfaction < 0) {
			return;
		}
		// Only one fee is ever posted, so passing through this step again does not bill twice.
		if (matter.Ledger.Transactions.Any(x => x.Type == TransactionType.Fee)) {
			return;
		}
		// Without a recorded recovery, one is drawn at 0.5 to 1.5 times the typical amount, so a
		// typical 10,000 gives between 5,000 and 15,000.
		var recovered = matter.Field(ForRecovery)?.Amount
			?? Math.Round(matterType.TypicalRecovery * (decimal) (0.5 + matter.Firm.Dice.NextDouble()), 2);
		var judgment = matter.Field(FinalJudgment)?.Amount;
		// A recovery larger than the final judgment is capped at the judgment.
		if (judgment.HasValue && recovered > judgment.Value) {
			recovered = judgment.Value;
		}
		// For example, 12,000 recovered at a one-third share gives a fee of 4,000.
		var fee = Math.Round(recovered * matterType.ContingentShare, 2);
		var posting = matter.Schedule($"{ContingentFeeLetter} {fee:c0} on {recovered:c0}", 2, [billingManager]);
		// The recovery is stored so that a later run reuses the same figure.
		matter.Tag(ForRecovery, recovered, posting);
		matter.Ledger.Post(posting, TransactionType.Fee, fee);
		matter.AddDocument(Folders.Billing, DocumentCategories.Financial_Record, FeeCalculationLetter, billingManager, posting);
	}

	/// <inheritdoc/>
	public SettleAccountStep() { }
}
