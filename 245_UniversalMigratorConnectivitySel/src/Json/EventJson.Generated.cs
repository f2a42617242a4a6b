/*
 * Extends the base event record with two nullable custom fields for a matter reference and an
 * event type.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record EventJson : EventJsonBase
{
    /// <summary>
    /// Reads and writes this identifier through the custom converter.
    /// </summary>
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__Matter__c { get; init; }
    public string? seltalio_pm__Event_Type__c { get; init; }
}
