/*
 * Immutable record extending ExternalJsonBase with fourteen optional string fields and one boolean
 * flag. Each of the fourteen string fields is read and written through SalesforceIdConverter
 * rather than the default System.Text.Json string handling, so a new field of the same kind needs
 * the same attribute to match.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record NoteJson : ExternalJsonBase
{
    /// <summary>
    /// All fourteen converted fields are nullable, so a note may carry any number of them,
    /// including none.
    /// </summary>
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__lit_Account__c { get; init; }

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__lit_Damage__c { get; init; }

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__lit_Expense__c { get; init; }

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__lit_Insurance__c { get; init; }

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__lit_Intake__c { get; init; }

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__lit_Matter__c { get; init; }

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__lit_Negotiation__c { get; init; }

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__lit_Note__c { get; init; }

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__lit_Referral__c { get; init; }

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__lit_Request__c { get; init; }

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__lit_Resolution__c { get; init; }

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__lit_Role__c { get; init; }

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__lit_Time_Entry__c { get; init; }

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__lit_Topic__c { get; init; }

    /// <summary>
    /// Non-nullable bool, so a JSON object without this key yields false rather than null.
    /// </summary>
    public bool seltalio_ext__Private__c { get; init; }
}
