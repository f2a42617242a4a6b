/*
 * Immutable record extending ExternalJsonBase with a nullable numeric order value and two optional
 * string fields.
 */
namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record MatterStageActivityJson : ExternalJsonBase
{
    public double? seltalio_pm__Order__c { get; init; }

    public string? seltalio_pm__Matter__c { get; init; }

    public string? seltalio_pm__Original_Matter_Stage__c { get; init; }
}
