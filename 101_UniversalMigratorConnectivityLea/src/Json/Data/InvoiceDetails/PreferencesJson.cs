/*
 * Holds invoice-level preference settings as an immutable record of init-only properties, covering
 * tax codes and GST flags, late-fee interest, invoice term, and external accounting and payment
 * options.
 */
using System.Text.Json;
namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;

public record PreferencesJson : JsonRecord
{
	public string InvoiceLayoutGUID { get; init; }

	public string GSTTaxCodeGUID { get; init; }

	public long GSTAccountingBasis { get; init; }

	public bool InvoiceApplyGstAd { get; init; }

	public bool InvoiceApplyGstCodeRec { get; init; }

	public bool InvoiceApplyGstDisbJournal { get; init; }

	public bool InvoiceApplyGstPay { get; init; }

	public string GstXeroTaxCodeExpenseGUID { get; init; }

	public decimal LateFeesInterestRatePercent { get; init; }

	public long InvoiceTerm { get; init; }

	public long ExternalAccountingPlatform { get; init; }

	public long CountryCode { get; init; }

	public long RapidPayTurnedOn { get; init; }

	public long RapidPayUseOfficeFooters { get; init; }

	/// <summary>
	/// GLAccountCodeLNTXero and RapidPayBillerCode are typed object, so they can hold a value of
	/// any shape rather than one fixed type.
	/// </summary>
	public object GLAccountCodeLNTXero { get; init; }

	public string RapidPayURL { get; init; }

	public object RapidPayBillerCode { get; init; }

	public long SecondsPerUnit { get; init; }

	public bool LateFeesCompoundInterest { get; init; }

	public bool InvoicesIncludeNotBillable { get; init; }

	/// <summary>
	/// The override returns the base display unchanged and adds no fields of its own.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}
}
