/*
 * Holds one invoice record with its matter, client and contact IDs and its money totals as
 * decimals. Unlike the init-only document record, every property here has a public setter, so an
 * instance can be changed after it is deserialized.
 */
using System;
using System.Text.Json.Serialization;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record InvoiceJson : LongJsonBase
{
	public long MatterId { get; set; }

	public long ClientId { get; set; }

	public long ContactId { get; set; }

	public DateTime Date { get; set; }

	public decimal Cost { get; set; }

	public decimal Fees { get; set; }

	public decimal Amount { get; set; }

	public decimal Payments { get; set; }

	public decimal Adjustments { get; set; }

	public decimal Balance { get; set; }

	public decimal PaymentAmount { get; set; }

	public decimal AdjustmentAmount { get; set; }

	public decimal DiscountAmount { get; set; }

	public decimal EligibleDiscount { get; set; }

	public long ClientTrustAccountId { get; set; }


	/// <summary>
	/// Takes the builder returned by the inherited implementation and adds Amount to its Data part.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Amount);
	}
}
