/*
 * Immutable record adding one optional string field to ExternalJsonBase.
 */
namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record MatterPlanJson : ExternalJsonBase
{
    public string? seltalio_pm__Case_Type__c { get; init; }
}
