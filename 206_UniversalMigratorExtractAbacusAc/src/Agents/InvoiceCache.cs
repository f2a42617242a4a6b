/*
 * Turns the cached billing-detail rows into one invoice per distinct client code, matter code,
 * display number and date, summing the five billed amounts over each group's rows and streaming
 * the resulting invoices.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Extract.AbacusAccounting.Legacy;

namespace UniversalMigrator.Extract.AbacusAccounting.Agents;

// ------------------------------------------------------------------
// Cache whole BillingDetail table
// ------------------------------------------------------------------
internal class BillingDetailCache : LegacyDatabaseArray<LegacyDatabase, BillingDetail>;

// ------------------------------------------------------------------
// Group into Invoice from BillingDetail
// ------------------------------------------------------------------
internal class InvoiceCache : AsyncArray<Invoice>
{
	/// <summary>
	/// Each enumeration of the invoices reads and regroups this cache's Values.
	/// </summary>
	public required    BillingDetailCache Cache { protected get; init; }
	protected override async IAsyncEnumerable<Invoice> GetValuesAsync()
	{
		// Rows share an invoice only if all four key fields match; two rows with the same display
		// number but different dates yield two invoices.
		var GroupedByInvoice = Cache.Values
		   .GroupBy(x => new { x.ClientCode, x.MatterCode, x.Display_Number, x.Date });

		// GroupBy keeps groups in the order their keys first appear among the source rows.
		foreach (var Invoice in GroupedByInvoice)
		{
			// Aggregate all the fields by simple summation
			yield return new Invoice()
			{
				ClientCode         = Invoice.Key.ClientCode,
				MatterCode         = Invoice.Key.MatterCode,
				Display_Number     = Invoice.Key.Display_Number,
				Date               = Invoice.Key.Date,
				Billed             = Invoice.Sum(x => x.Billed),
				Billed_Fees        = Invoice.Sum(x => x.Billed_Fees),
				Billed_HardCosts   = Invoice.Sum(x => x.Billed_HardCosts),
				Billed_SoftCosts   = Invoice.Sum(x => x.Billed_SoftCosts),
				Billed_Taxes       = Invoice.Sum(x => x.Billed_Taxes),
			};
		}
	}
}
