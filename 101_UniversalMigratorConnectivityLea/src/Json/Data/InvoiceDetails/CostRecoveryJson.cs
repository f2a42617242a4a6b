/*
 * Holds one invoice cost recovery line as an immutable record of init-only properties, and shapes
 * its debugger display from the cost recovery GUID, billing description and tax-inclusive amount.
 */
using System;
namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;

public record CostRecoveryJson : DisplayRecord
{
	public string InvoiceItemGUID { get; init; }

	public DateTimeOffset TransactionDate { get; init; }

	public string TransactionNumber { get; init; }

	public string BillingDescription { get; init; }

	public decimal AmountIncTax { get; init; }

	public decimal AmountExTax { get; init; }

	public decimal AmountTax { get; init; }

	public string TaxCode { get; init; }

	public string CostRecoveryGUID { get; init; }

	public string TaxCodeGUID { get; init; }

	public decimal Quantity { get; init; }

	public decimal AmountEach { get; init; }

	public string PurchaseSupplierCardGUID { get; init; }

	public string TaskCodeGUID { get; init; }

	public long BillingMode { get; init; }

	public long SearchingId { get; init; }

	public bool IncTax { get; init; }

	/// <summary>
	/// LABillingStage and MatterBillingMode are nullable, so an absent or null value stays null
	/// instead of becoming zero.
	/// </summary>
	public long? LABillingStage { get; init; }

	public long? MatterBillingMode { get; init; }

	public long RowVers { get; init; }

	public long AbsSeqNum { get; init; }

	public string LaActivityTypeCode { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The base builder output comes first. The GUID then goes in the Id part, the description
		// in Data and AmountIncTax in Postfix.
		return base.GetDebuggerDisplayBuilder(Builder).Id.Add(CostRecoveryGUID).Data.Add(BillingDescription)
			.Postfix.Add(AmountIncTax);
	}
}
