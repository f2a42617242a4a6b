/*
 * Record that adds case-type and firm string fields to those of ExternalJsonBase.
 */
namespace UniversalMigrator.Connectivity.Seltalio.Json
{
    public record FirmCaseTypeJson : ExternalJsonBase
    {
        public string seltalio_pm__Case_Type__c { get; init; }
        public string seltalio_pm__Firm__c { get; init; }
    }
}
