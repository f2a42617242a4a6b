/*
 * Carries one interest-bearing deposit transaction read from JSON, with its transaction GUID
 * serving as the record Id and its Reason shown in debugger output.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public record InterestBearingDepositJsonTransaction : JsonRecord<string>
{
	/// <summary>
	/// Binds the JSON key InvestTranGUID to the inherited Id, storing the value through the base
	/// property.
	/// </summary>
	[JsonPropertyName("InvestTranGUID")] public override string? Id { get => base.Id; init => base.Id = value; }
	public string? BankAccountGUID { get; init; }
	public long PaymentTypeId { get; init; }
	public long TransactionTypeId { get; init; }
	public DateTime TransactionDate { get; init; }
	public DateTime EntryDate { get; init; }
	public string? TransactionNumberNoPrefix { get; init; }
	public string? TransactionNumber { get; init; }
	public string? Reason { get; init; }
	public decimal AmountWithdrawal { get; init; }
	public decimal AmountDeposit { get; init; }
	public long ReversedOrReversal { get; init; }
	public string? ReversalGUID { get; init; }
	public long AbsSeqNum { get; init; }
	public long Reconciled { get; init; }
	public string? PayeePayor { get; init; }
	public string? AccountName { get; init; }
	/// <summary>
	/// System.Text.Json reads object-typed properties as JsonElement values, so these three keep
	/// whatever JSON shape arrives.
	/// </summary>
	public object? ExternalURL { get; init; }
	public object? ExternalJSON { get; init; }
	public object? FunctionGroupId { get; init; }

	/// <summary>
	/// Adds the Reason text after whatever the base record already contributes to the debugger
	/// display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Reason);
}
