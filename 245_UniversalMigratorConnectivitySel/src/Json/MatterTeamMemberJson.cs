/*
 * Immutable record extending ExternalJsonBase with a nullable decimal rate, a role string and two
 * identifier fields; both identifier fields go through SalesforceIdConverter instead of default
 * string conversion.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record MatterTeamMemberJson : ExternalJsonBase
{
    public decimal? seltalio_pm__Billable_Hourly_Rate__c { get; init; }

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__Matter__c { get; init; }

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__User__c { get; init; }

    public string? seltalio_pm__Role__c { get; init; }
}
