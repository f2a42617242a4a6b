/*
 * Declares System.Text.Json-mapped records for Salesforce custom objects whose fields carry the
 * advpm__ prefix. Each record derives from a shared JSON base, so fields declared there are
 * deserialized alongside the ones listed here. Lookup fields go through SalesforceIdConverter,
 * while picklist and text fields are read as plain strings.
 */
namespace UniversalMigrator.Connectivity.Advologix.Json;

using System;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

public record RateJson : JsonBase
{
	[JsonPropertyName("advpm__Active__c")]
	public bool IsActive { get; init; }

	/// <summary>
	/// Matter lookup, normalized by SalesforceIdConverter; RateGroupId below has no converter and
	/// keeps the raw string.
	/// </summary>
	[JsonPropertyName("advpm__Matter__c")]
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? MatterId { get; init; }

	/// <summary>
	/// Non-nullable, so an absent field leaves 0, and a JSON null makes System.Text.Json throw.
	/// </summary>
	[JsonPropertyName("advpm__Rate__c")]
	public decimal Rate { get; init; }

	[JsonPropertyName("advpm__Timekeeper__c")]
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? TimekeeperId { get; init; }

	[JsonPropertyName("advpm__Rate_Group__c")]
	public string? RateGroupId { get; init; }

	[JsonPropertyName("advpm__Charged_Per__c")]
	public string? RateChargedPer { get; init; }

	[JsonPropertyName("advpm__Rate_Type__c")]
	public string? RateType { get; init; }

	/// <summary>
	/// Extends the base debugger display; for example, Rate 150 with RateChargedPer "Hour" shows
	/// data "150$ Hour".
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(RateType)
			.Data.Add($"{Rate}$ {RateChargedPer}");
}

public record TimeActivityJson : JsonBase
{
	[JsonPropertyName("advpm__Account__c")]
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? AccountId { get; init; }

	[JsonPropertyName("advpm__Contact__c")]
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? ContactId { get; init; }

	[JsonPropertyName("advpm__Matter__c")]
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? MatterId { get; init; }

	/// <summary>
	/// A lookup id pointing at a rate record; the numeric amount is Rate, mapped from
	/// advpm__Rate_Amount__c.
	/// </summary>
	[JsonPropertyName("advpm__Rate__c")]
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? RateId { get; init; }

	[JsonPropertyName("advpm__Timekeeper__c")]
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? TimekeeperId { get; init; }

	/// <summary>
	/// The activity code fills tag 1 and the task code fills tag 2, with the code set as their
	/// category.
	/// </summary>
	[JsonPropertyName("advpm__UTBMS_Activity_Code__c")]
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? ActivityTag1Id { get; init; }

	[JsonPropertyName("advpm__UTBMS_Code_Set__c")]
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? ActivityTagCategoryId { get; init; }

	[JsonPropertyName("advpm__UTBMS_Task_Code__c")]
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? ActivityTag2Id { get; init; }

	[JsonPropertyName("advpm__ActivityName__c")]
	public string? ActivityName { get; init; }

	/// <summary>
	/// Subject comes from the standard Name field, not from a prefixed custom field.
	/// </summary>
	[JsonPropertyName("Name")]
	public string? Subject { get; init; }

	[JsonPropertyName("advpm__Description__c")]
	public string? Description { get; init; }

	[JsonPropertyName("advpm__Start_Time__c")]
	public DateTimeOffset? Date_From { get; init; }

	[JsonPropertyName("advpm__End_Time__c")]
	public DateTimeOffset? Date_Till { get; init; }

	[JsonPropertyName("advpm__Entry_Date__c")]
	public DateTimeOffset? Date { get; init; }

	/// <summary>
	/// Nullable, so an absent or null field stays null rather than 0.
	/// </summary>
	[JsonPropertyName("advpm__Time_In_Hours__c")]
	public double? Duration_In_Hours { get; init; }

	[JsonPropertyName("advpm__Rate_Amount__c")]
	public decimal? Rate { get; init; }

	[JsonPropertyName("advpm__Total_Amount__c")]
	public decimal? Total { get; init; }

	[JsonPropertyName("advpm__Billing_Disposition__c")]
	public string? Disposition { get; init; }

	[JsonPropertyName("advpm__Billing_Status__c")]
	public string? Status { get; init; }
}

/// <summary>
/// Adds no fields; only the base mappings are deserialized.
/// </summary>
public record TimeKeeperJson : JsonBase
{
}

/// <summary>
/// These wrappers add nothing to their base records.
/// </summary>
public record AccountJson : AccountJsonBase
{
}

public record ContactJson : ContactJsonBase
{
}

public record ContentDocumentHistoryJson : ContentDocumentHistoryJsonBase
{
}
