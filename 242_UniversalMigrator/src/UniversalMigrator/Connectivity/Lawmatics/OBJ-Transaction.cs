/*
 * Describes a transaction as read from Lawmatics JSON. It links the transaction to an account, a
 * prospect and an invoice by id, and it carries typed attributes for the account type, bank
 * account type, payment method and transaction type, the amount, currency, external id and note.
 */
using System.Text.Json;
using UniversalMigrator.Tasks;
using System.Dynamic;
using Nito.AsyncEx.Tasks;
using System.Text.Json.Serialization;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Lawmatics;


public record TransactionJsonLinks : JsonLinks
{
	public required DataJson<IdReferenceJson> Account { get; init; }
	public required DataJson<IdReferenceJson> Prospect { get; init; }
	public required DataJson<IdReferenceJson> Invoice { get; init; }
}

public record TransactionJsonAttributes : JsonAttributes
{
	public required JsonType Account_Type { get; init; }
	public required BankAccountType Bank_Account_Type { get; init; }
	public required PaymentMethod Payment_Method { get; init; }
	public required TransactionJsonType Transaction_Type { get; init; }
	
	/// <summary>
	/// The amount is a whole number, and the currency paired with it may be null.
	/// </summary>
	public required long Amount_Cents { get; init; }
	public required string? Amount_Currency { get; init; }
	
	public required string? External_Id { get; init; }
	public required string? Note { get; init; }

	/// <summary>
	/// The debugger display adds the note to its data part.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Note);
}
