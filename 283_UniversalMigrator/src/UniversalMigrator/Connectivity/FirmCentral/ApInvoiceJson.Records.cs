/*
 * Records that hold an accounts-payable invoice's account amounts, matter amounts, payments and
 * payment dates as JSON data. Each property marked required must be set in the object initializer.
 * Only the payment and payment-date records add a value to the debugger display they get from
 * their base.
 */
using System;
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.FirmCentral.Responses;

namespace UniversalMigrator.Connectivity.FirmCentral;

public record ApInvoiceJsonAccountInvoicesAmount : JsonBase
{
	public required string NaturalCodeId { get; init; }
	/// <summary>
	/// AccountNumber and AccountName are typed object, so they accept a value of any type, not just
	/// strings or numbers.
	/// </summary>
	public required object AccountNumber { get; init; }
	public required object AccountName { get; init; }
	public required decimal BaseAmount { get; init; }
	public required decimal TaxAmount { get; init; }

	/// <summary>
	/// Returns the base builder unchanged, so this record shows only what its base shows.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}
}
public record ApInvoiceJsonMatterInvoicesAmount : JsonBase
{
	public required string MatterId { get; init; }
	public required string ExpenseId { get; init; }
	public required decimal BaseAmount { get; init; }
	public required decimal TaxAmount { get; init; }
}
/// <summary>
/// Unlike the other records here, it derives from the generic JsonBase with a string type argument.
/// </summary>
public record ApInvoiceJsonPayment : JsonBase<string>
{
	public required string InvoiceId { get; init; }
	public required ApInvoiceJsonPaymentDate PaymentDate { get; init; }
	public required decimal Amount { get; init; }
	/// <summary>
	/// ReversalId is the only property in this record not marked required, so it may be left unset
	/// and then stays null.
	/// </summary>
	public string? ReversalId { get; init; }
	public required long PaymentMethod { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Amount);
	}
}
public record ApInvoiceJsonPaymentDate : JsonBase
{
	public required DateTimeOffset DateTime { get; init; }
	/// <summary>
	/// Stored apart from the offset that DateTime already carries.
	/// </summary>
	public required int OffsetMinutes { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(DateTime);
	}
}
