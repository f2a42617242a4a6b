/*
 * Models a questionnaire output that links an intake, a matter and a questionnaire by id, plus a
 * completion flag.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record QuestionnaireOutputJson : ExternalJsonBase
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(QuestionnaireOutputJson);

    /// <summary>
    /// The three ids are declared non-nullable yet start as null, so they stay null unless the
    /// payload supplies them.
    /// </summary>
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string seltalio_pm__Intake__c { get; init; } = null!;
    
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string seltalio_pm__Matter__c { get; init; } = null!;
    
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string seltalio_pm__Questionnaire__c { get; init; } = null!;
    
    public bool seltalio_pm__IsComplete__c { get; init; } = false;
}
