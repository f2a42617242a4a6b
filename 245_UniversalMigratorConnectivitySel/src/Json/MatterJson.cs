/*
 * Maps one matter's JSON object onto init-only properties during System.Text.Json deserialization.
 * Text fields are read as given, lookup fields pass through SalesforceIdConverter, and dates are
 * read as DateTimeOffset. An absent property leaves its member null.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

/// <summary>
/// Record for one matter, with the fields that the extraction and the loaders read; lookups are
/// read through SalesforceIdConverter, as on the other records.
/// </summary>
public record MatterJson : NamedJsonBase
{
	/// <inheritdoc />
	protected override Type EqualityContract => typeof(MatterJson);

	public string? seltalio_pm__Display_Name__c { get; init; }
	public string? seltalio_pm__Description__c { get; init; }
	public string? seltalio_pm__Status__c { get; init; }
	public string? seltalio_pm__Docket_Number__c { get; init; }
	public string? seltalio_pm__Matter_Location__c { get; init; }
	public string? seltalio_pm__OpposingParty__c { get; init; }
	public string? seltalio_pm__Lost_Reason__c { get; init; }

	/// <summary>
	/// The attribute applies only to the property directly below it, so each lookup repeats it; a
	/// new lookup added without it is read with the default string handling.
	/// </summary>
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? seltalio_pm__Client__c { get; init; }
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? seltalio_pm__Case_Type__c { get; init; }
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? seltalio_pm__Matter_Stage_Activity__c { get; init; }
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? seltalio_pm__Principal_Attorney__c { get; init; }
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? seltalio_pm__Originating_Attorney__c { get; init; }
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string? seltalio_pm__lit_Case_Manager__c { get; init; }

	/// <summary>
	/// These are nullable so that JSON null or a missing field gives null; text that does not parse
	/// as a date makes deserialization throw a JsonException.
	/// </summary>
	public DateTimeOffset? seltalio_pm__Open_Date__c { get; init; }
	public DateTimeOffset? seltalio_pm__Pending_Date__c { get; init; }
	public DateTimeOffset? seltalio_pm__Closed_Date__c { get; init; }
	public DateTimeOffset? seltalio_pm__Incident_Date__c { get; init; }
	public DateTimeOffset? seltalio_pm__Statute_Of_Limitations__c { get; init; }
}
