/*
 * Maps a payment from its JSON form into an immutable record. Each property binds to a JSON key
 * through JsonPropertyName: references are RefJson, the transaction date is DateOnly and lines are
 * LineItemJson entries. The debugger display adds the total amount to what the base builder
 * produces.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record PaymentJson:
	JsonBase 
{
	[JsonPropertyName("CurrencyRef")]
	public RefJson? CurrencyId
	{
		get;
		init => field = value;
	}

	[JsonPropertyName("CustomerRef")]
	public RefJson? CustomerId
	{
		get;
		init => field = value;
	}

	[JsonPropertyName("DepositToAccountRef")]
	public RefJson? DepositToAccountId
	{
		get;
		init => field = value;
	}
	
	[JsonPropertyName("ProjectRef")]
	public RefJson? ProjectId
	{
		get;
		init => field = value;
	}
	
	[JsonPropertyName("PaymentMethodRef")]
	public RefJson? PaymentMethodId
	{
		get;
		init => field = value;
	}
	
	[JsonPropertyName("TaxExemptionRef")]
	public RefJson? TaxExemptionId
	{
		get;
		init => field = value;
	}
	
	[JsonPropertyName("TxnDate")]
	public DateOnly? Date
	{
		get;
		init => field = value;
	}
	
	/// <summary>
	/// Nullable, so a missing Line key leaves null rather than a default ImmutableArray.
	/// </summary>
	[JsonPropertyName("Line")]
	public ImmutableArray<LineItemJson>? LineItems
	{
		get;
		init => field = value;
	}
	
	[JsonPropertyName("TxnSource")]
	public string? TransactionSource
	{
		get;
		init => field = value;
	}
	
	[JsonPropertyName("PrivateNote")]
	public string? Note
	{
		get;
		init => field = value;
	}
	
	[JsonPropertyName("ExchangeRate")]
	public decimal? ExchangeRate
	{
		get;
		init => field = value;
	}
	
	[JsonPropertyName("PaymentRefNum")]
	public string? ReferenceCode
	{
		get;
		init => field = value;
	}

	/// <summary>
	/// Not nullable, so a payment without TotalAmt deserializes with 0 rather than null.
	/// </summary>
	[JsonPropertyName("TotalAmt")]
	public decimal Amount_Total
	{
		get;
		init => field = value;
	}
	
	/// <summary>
	/// Likewise 0 when UnappliedAmt is absent.
	/// </summary>
	[JsonPropertyName("UnappliedAmt")]
	public decimal Amount_Unapplied
	{
		get;
		init 	=> field = value;
	}

	/// <summary>
	/// Adds the total to the base builder's postfix, so debugger views show the amount.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Postfix.Add(Amount_Total);
}
