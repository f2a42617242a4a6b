/*
 * Immutable record for one task row read from JSON, adding a matter reference to the fields of
 * TaskJsonBase.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Universal.Common;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record TaskJson : TaskJsonBase
{
	/// <summary>
	/// System.Text.Json reads and writes this value through SalesforceIdConverter.
	/// </summary>
	[JsonConverter(typeof(SalesforceIdConverter))]
	public string seltalio_pm__Matter__c { get; init; }
}
