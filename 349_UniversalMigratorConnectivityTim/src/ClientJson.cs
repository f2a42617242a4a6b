/*
 * Describes one client as received in JSON, so System.Text.Json can fill it through the
 * JsonPropertyName attributes, which map the lowercase wire keys onto the property names. Every
 * property is init-only, so values are set during deserialization or in an object initializer and
 * stay fixed afterwards.
 */
using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.TimeSolv;

public record ClientJson : JsonBase<long>
{
	[JsonPropertyName("additionalemailaddresses")]
	public string AdditionalEmailAddresses { get; init; }
	
	[JsonPropertyName("billingincrement")]
	public double BillingIncrement { get; init; }
	
	/// <summary>
	/// The wire key "id" is read as text into ClientId, so under default serializer options a JSON
	/// number under this key would fail to bind.
	/// </summary>
	[JsonPropertyName("id")]
	public string ClientId { get; init; }
	
	[JsonPropertyName("category")]
	public string ClientCategory { get; init; }
	
	/// <summary>
	/// Nullable, so a missing key or a JSON null gives null instead of an error.
	/// </summary>
	[JsonPropertyName("category_id")]
	public long? ClientCategoryId { get; init; }
	
	[JsonPropertyName("subcategory")]
	public string? ClientSubCategory { get; init; }
	
	[JsonPropertyName("subcategory_id")]
	public long? ClientSubCategoryId { get; init; }
	
	[JsonPropertyName("name")]
	public string ClientName { get; init; }
	
	[JsonPropertyName("status")]
	public ClientStatus ClientStatus { get; init; }
	
	[JsonPropertyName("clienttype")]
	public string ClientType { get; init; }
	
	/// <summary>
	/// A missing or null date stays null; a present one must be in a form the default DateTime
	/// converter accepts, such as ISO 8601.
	/// </summary>
	[JsonPropertyName("closeddate")]
	public DateTime? ClosedDate { get; init; }
	
	[JsonPropertyName("currency")]
	public string Currency { get; init; }
	
	/// <summary>
	/// Rates are read into decimal, which keeps their decimal digits exact; a rate sent as a quoted
	/// string would not bind under default options.
	/// </summary>
	[JsonPropertyName("expensetaxrate")]
	public decimal ExpenseTaxRate { get; init; }
	
	/// <summary>
	/// A missing key leaves 0.
	/// </summary>
	[JsonPropertyName("graceperiod")]
	public long GracePeriod { get; init; }
	
	[JsonPropertyName("hascustombillingincrement")]
	public bool hasBillingIncrementOverride { get; init; }
	
	[JsonPropertyName("hasdefaultautomail")]
	public bool hasDefaultAutomail { get; init; }
	
	[JsonPropertyName("hasdefaultemail")]
	public bool hasDefaultEmail { get; init; }
	
	[JsonPropertyName("hasdefaultprint")]
	public bool hasDefaultPrlong { get; init; }
	
	[JsonPropertyName("hasinterestcalc")]
	public bool hasInterestCalc { get; init; }
	
	[JsonPropertyName("hastaxoverrideexpense")]
	public bool hasTaxOverrideExpense { get; init; }
	
	[JsonPropertyName("hastaxoverridetime")]
	public bool hasTaxOverrideTime { get; init; }
	
	[JsonPropertyName("interestrate")]
	public decimal InterestRate { get; init; }
	
	[JsonPropertyName("invoiceacctgroup")]
	public string InvoiceAccountGroup { get; init; }
	
	/// <summary>
	/// A missing key leaves 0, but an explicit JSON null throws during deserialization because long
	/// cannot hold null; the same holds for the other non-nullable id properties below.
	/// </summary>
	[JsonPropertyName("invoiceacctgroup_id")]
	public long InvoiceAccountGroupId { get; init; }
	
	[JsonPropertyName("invoicename")]
	public string InvoiceName { get; init; }
	
	[JsonPropertyName("ledesacctype")]
	public string LEDESAccountType { get; init; }
	
	[JsonPropertyName("ledesclientid")]
	public string LEDESClientId { get; init; }
	
	[JsonPropertyName("ledesclienttaxid")]
	public string LEDESClientTaxId { get; init; }
	
	[JsonPropertyName("ledesinvoicecurrency")]
	public string LEDESInvoiceCurrency { get; init; }
	
	[JsonPropertyName("ledeslineitemtaxtype")]
	public string LEDESLineItemTaxType { get; init; }
	
	[JsonPropertyName("ledestaxcurrency")]
	public string LEDESTaxCurrency { get; init; }
	
	[JsonPropertyName("nextprojectid")]
	public long NextProjectId { get; init; }
	
	[JsonPropertyName("opendate")]
	public DateTime? OpenDate { get; init; }
	
	[JsonPropertyName("operatingbankacctdesc")]
	public string OperatingBankAccount { get; init; }
	
	[JsonPropertyName("operatingbankacctdesc_id")]
	public long OperatingBankAccountId { get; init; }
	
	[JsonPropertyName("paymentacctgroup")]
	public string PaymentAccountGroup { get; init; }
	
	[JsonPropertyName("paymentacctgroup_id")]
	public long PaymentAccountGroupId { get; init; }
	
	[JsonPropertyName("paymentrouting")]
	public string PaymentRoutingOption { get; init; }
	
	[JsonPropertyName("paymentterm")]
	public string PaymentTerm { get; init; }
	
	[JsonPropertyName("paymenttermdesc")]
	public string PaymentTermDescription { get; init; }
	
	/// <summary>
	/// The property name differs from the key here: "rategroup" fills GlobalRate and "rateschedule"
	/// fills RateBy, so match payload fields by the key strings.
	/// </summary>
	[JsonPropertyName("rategroup")]
	public string GlobalRate { get; init; }
	
	[JsonPropertyName("rateschedule")]
	public string RateBy { get; init; }
	
	[JsonPropertyName("taxablestatus")]
	public string TaxableStatus { get; init; }
	
	[JsonPropertyName("timetaxrate")]
	public decimal TimeTaxRate { get; init; }
	
	/// <summary>
	/// A missing key leaves this property null.
	/// </summary>
	[JsonPropertyName("trustdefault")]
	public string TrustDefaultName { get; init; }
}
