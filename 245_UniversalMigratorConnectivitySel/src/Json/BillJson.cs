namespace UniversalMigrator.Connectivity.Seltalio.Json;

using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

using SF = System.Text.Json.Serialization.JsonConverterAttribute;

/// <summary>
/// Describes a Bill.
/// </summary>
public record BillJson : JsonBase {
	/// <summary>
	/// Gets or initializes a string that uniquely identifies each bill record for reporting purposes.
	/// </summary>
	/// <remarks>
	/// Often this will look something like "&lt;MATTER NAME&gt; - Invoice: &lt;COUNTER&gt;"
	/// </remarks>
	public string? seltalio_time__lit_Invoice_Number__c { get; init; }
	/// <summary>
	/// Gets or initializes the date the bill was received.
	/// </summary>
	public DateTimeOffset seltalio_time__lit_Invoice_Date__c { get; init; }
	/// <summary>
	/// Gets or initializes the total charges from the bill.
	/// </summary>
	public decimal? seltalio_time__lit_Bill_Total__c { get; init; }
	/// <summary>
	/// Gets or initializes the total amount due posted by your firm.
	/// </summary>
	public decimal? seltalio_time__lit_Amount_Due_Sum__c { get; init; }
	/// <summary>
	/// Gets or initializes the total amount paid against this bill.
	/// </summary>
	public decimal? seltalio_time__lit_Amount_Paid_Sum__c { get; init; }
	/// <summary>
	/// Gets or initializes the amount of a write-off.
	/// </summary>
	public decimal? Write_Off_Discount__c { get; init; }
	/// <summary>
	/// Gets or initializes a general comment field about the bill.
	/// </summary>
	public string? seltalio_time__lit_Notes__c { get; init; }
	/// <summary>
	/// Gets or initializes a reference to the Matter record the bill is associated with.
	/// It also has an override value for reporting.
	/// </summary>
	[SF( typeof( SalesforceIdConverter ) )]
	public string? lit_Matter__c { get; init; }
	/// <summary>
	/// Gets or initializes a reference to the Matter record the bill is associated with.
	/// It also has an override value for reporting.
	/// </summary>
	[SF( typeof( SalesforceIdConverter ) )]
	public string? Matter_Id__c { get; init; }
	/// <summary>
	/// Gets or initializes the reference to the Account that owns the bill.
	/// </summary>
	[SF( typeof( SalesforceIdConverter ) )]
	public string? Customer__c { get; init; }
	/// <summary>
	/// Gets or initializes the Bill Type, one of a select list of values.
	/// </summary>
	public string? Type__c { get; init; }
	/// <summary>
	/// Gets or initializes how much has been paid against the bill.
	/// </summary>
	/// <remarks>
	/// This matches a Niche list because we can report on this as it is definitionally a select list.
	/// </remarks>
	public string? seltalio_time__lit_Payment_Status__c { get; init; }
	/// <summary>
	/// Gets or initializes a general bookkeeping flag for the bill.
	/// </summary>
	public string? seltalio_time__lit_Status__c { get; init; }

	/// <summary>
	/// Provides a human-readable view of the Bill in the debugger.
	/// </summary>
	/// <param name="Builder">
	/// A display builder to accumulate debugger information in.
	/// </param>
	/// <returns>
	/// The display builder that was passed in, having had any append commands executed on it.
	/// </returns>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder( Builder );
}
