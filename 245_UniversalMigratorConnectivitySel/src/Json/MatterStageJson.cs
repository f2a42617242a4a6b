/*
 * Immutable record extending ExternalJsonBase with two optional string fields, left null when
 * absent.
 */
namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record MatterStageJson : ExternalJsonBase
{
    public string? seltalio_pm__Guidance_for_success__c { get; init; }

    public string? seltalio_pm__Matter_Plan__c { get; init; }
}
