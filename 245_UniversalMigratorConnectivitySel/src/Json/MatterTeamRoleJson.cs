/*
 * Immutable record adding a single nullable decimal wage field to ExternalJsonBase.
 */
namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record MatterTeamRoleJson : ExternalJsonBase
{
    public decimal? seltalio_pm__Default_Billable_Hourly_Wage__c { get; init; }
}
