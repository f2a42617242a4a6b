/*
 * Models one intake record read from JSON as an immutable record built on NamedJsonBase, carrying
 * text fields, two lookup ids and five optional dates.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record IntakeJson : NamedJsonBase
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(IntakeJson);
    
    public string? seltalio_pm__Description__c { get; init; }
    public string? seltalio_pm__Display_Name__c { get; init; }
    
    /// <summary>
    /// System.Text.Json reads and writes the matter and client lookups through
    /// SalesforceIdConverter instead of as plain strings.
    /// </summary>
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__Matter__c { get; init; }
    
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? seltalio_pm__Client__c { get; init; }
    public string? seltalio_pm__Status__c { get; init; }
    public string? seltalio_pm__Case_Type__c { get; init; }
    public string? Client_Location__c { get; init; }

    /// <summary>
    /// These nullable dates stay null when the payload omits them or sends null.
    /// </summary>
    public DateTimeOffset? seltalio_pm__Open_Date__c { get; init; }
    public DateTimeOffset? Created_Date__c { get; init; }
    public DateTimeOffset? seltalio_pm__Turned_Down_Date__c { get; init; }
    public DateTimeOffset? seltalio_pm__Statute_of_Limitations_Date__c { get; init; }
    public DateTimeOffset? seltalio_pm__Incident_Date__c { get; init; }
}
