/*
 * Describes a general ledger summary: an opening balance plus an optional list of transaction
 * rows. Each row is its own record with account details, credit and debit amounts, a running total
 * and dates, and both records derive from JsonBase<string>. Each record overrides
 * GetDebuggerDisplayBuilder and adds its own fields to the base builder's output. The summary
 * shows only its opening balance, and each row shows its event type and its credit and debit
 * amounts.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.FirmCentral;

// {
// 			"currentTime": "2025-08-28T15:58:07.0888455Z",
// 			"openingBalance": 0.0000,
// 			"transactions":
//	[
// 					{
// 							"accountId": "00000000-0000-0000-0000-000000000001",
// 							"accountNumber": "1001",
// 							"accountName": "CLEARING ACCOUNT - DUMMY",
// 							"eventType": "Opening Balance",
// 							"referenceNumber": null,
// 							"description": null,
// 							"creditAmount": 0.0000,
// 							"debitAmount": 0.0000,
// 							"runningTotal": 0,
// 							"creditDebit": null,
// 							"sourceId": null,
// 							"gLEventType": "OpeningBalance",
// 							"isReconciled": false,
// 							"createdDate": "2025-08-28T15:58:07.0888455Z",
// 							"eventDate": "2025-08-28T00:00:00Z"
// 					}
// 	]
// 	}

public record GeneralLedgerSummaryJson
	: JsonBase<string>
{
	public decimal OpeningBalance { get; init; }

	/// <summary>
	/// This is null when no transactions list is present, which is separate from an empty array, so
	/// check HasValue before reading Value.
	/// </summary>
	public ImmutableArray<GeneralLedgerSummaryJsonTransaction>? Transactions { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddExpression(OpeningBalance)
			;
	}
}

public record GeneralLedgerSummaryJsonTransaction
	: JsonBase<string>
{
	public string AccountId { get; init; }

	public string AccountNumber { get; init; }

	public string AccountName { get; init; }

	public string EventType { get; init; }

	public string ReferenceNumber { get; init; }

	public string Description { get; init; }

	public decimal CreditAmount { get; init; }

	public decimal DebitAmount { get; init; }

	public decimal RunningTotal { get; init; }

	public string CreditDebit { get; init; }

	public string SourceId { get; init; }

	/// <summary>
	/// In the sample this holds a compact code, OpeningBalance, while EventType holds readable
	/// text, Opening Balance.
	/// </summary>
	public string GLEventType { get; init; }

	public bool IsReconciled { get; init; }

	public DateTime CreatedDate { get; init; }

	public DateTime EventDate { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(EventType)
			.Data.AddExpression(CreditAmount)
			.Data.AddExpression(DebitAmount)
			;
	}
}
