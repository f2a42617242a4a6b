/*
 * Immutable record for one time entry read from JSON, adding lookup IDs, durations, rates, amounts
 * and a narrative to ExternalJsonBase. Its debugger display adds the narrative to the base
 * display.
 */
using System;
using System.Text.Json.Serialization;
using Universal.Common;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record TimeActivityJson : ExternalJsonBase
{
	/// <summary>
	/// System.Text.Json reads and writes this property through SalesforceIdConverter, and the next
	/// two lookups work the same way.
	/// </summary>
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string seltalio_time__lit_Activity_Code__c { get; init; }

	[JsonConverter(typeof(SalesforceIdConverter))]
	public string seltalio_time__lit_Task_Code__c { get; init; }

	[JsonConverter(typeof(SalesforceIdConverter))]
	public string seltalio_time__lit_Bill_Lookup__c { get; init; }
	public string? seltalio_time__lit_Rate__c { get; init; }
	public string? seltalio_time__lit_User__c { get; init; }
	public string? lit_Matter__c { get; init; }
	public double? seltalio_time__lit_Billing_Duration__c { get; init; }
	public double? seltalio_time__lit_Duration__c { get; init; }
	/// <summary>
	/// These are not nullable, so if the JSON has no such field they keep their defaults: Active
	/// and Billable stay false and Date stays default(DateTimeOffset).
	/// </summary>
	public bool seltalio_time__lit_Active__c { get; init; }
	public decimal? seltalio_time__lit_Amount_Override__c { get; init; }
	public bool seltalio_time__lit_Billable__c { get; init; }
	public string? seltalio_time__lit_Narrative__c { get; init; }
	public DateTimeOffset seltalio_time__lit_Date__c { get; init; }
	public decimal? seltalio_time__lit_Applied_Rate__c { get; init; }
	public decimal? seltalio_time__lit_Billed_Amount__c { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(seltalio_time__lit_Narrative__c);
}
