/*
 * Holds one accounts-payable payment as a JSON record: required bank, vendor, batch, period and
 * method identifiers and two required flags. Reference, notes and the lists of payment lines and
 * used credit notes are optional. Its debugger display adds Note, which may be null, to the base
 * display.
 */
using System;
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.FirmCentral.Responses;

namespace UniversalMigrator.Connectivity.FirmCentral;

public record ApPaymentJson : JsonBase
{
	public string? PaymentId { get; init; }
	/// <summary>
	/// A plain DateTime, whereas the invoice payment date record uses a DateTimeOffset.
	/// </summary>
	public required DateTime PaymentDate { get; init; }
	public required string GeneralLedgerBatchId { get; init; }
	public required string FinancialPeriodId { get; init; }
	public required string BankAccountId { get; init; }
	public string? Reference { get; init; }
	public string? Description { get; init; }
	public object? Journal { get; init; }
	public required string VendorId { get; init; }
	public string? Note { get; init; }
	public required string PaymentMethod { get; init; }
	public required bool IsCheckRequested { get; init; }
	public required bool IsReversalAllowed { get; init; }
	/// <summary>
	/// A nullable ImmutableArray lets a missing list (null) differ from an empty one, so readers
	/// must check HasValue first.
	/// </summary>
	public ImmutableArray<ApPaymentJsonPayment>? Payments { get; init; }
	public ImmutableArray<object>? UsedCreditNotes { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Note);
	}
}
