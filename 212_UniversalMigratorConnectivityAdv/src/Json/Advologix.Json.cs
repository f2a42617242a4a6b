/*
 * Records that map fields of advpm__ records read as JSON onto init-only properties, via
 * System.Text.Json property-name attributes. Each record derives from JsonBase. Lookup fields pass
 * through SalesforceIdConverter rather than being read as plain strings. NoteJson and
 * RateGroupJson extend the base debugger display with their own fields.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Advologix.Json;

/// <summary>
/// Matter record; the JSON's Matter_Number__c value is exposed as ReferenceCode.
/// </summary>
public record MatterJson : JsonBase
{
    [JsonPropertyName("advpm__Matter_Number__c")]
    public string ReferenceCode { get; init; }

    [JsonPropertyName("name")]
    public string Name { get; init; }

    [JsonPropertyName("advpm__Alt_Matter_Name__c")]
    public string MatterName_Alternate { get; init; }

    [JsonPropertyName("advpm__Analysis_Narrative__c")]
    public string AnalysisNarrative { get; init; }

    [JsonPropertyName("advpm__Client_Matter_ID__c")]
    public string ClientMatterId { get; init; }

    /// <summary>
    /// Nullable, so a JSON null or a missing field leaves this null instead of failing; a present
    /// value must parse as a DateTimeOffset.
    /// </summary>
    [JsonPropertyName("advpm__Closed_Date__c")]
    public DateTimeOffset? Closed_At { get; init; }

    /// <summary>
    /// Court, primary account and primary contact are lookups that are read through the converter.
    /// </summary>
    [JsonPropertyName("advpm__Court__c")]
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string CourtId { get; init; }

    [JsonPropertyName("advpm__Description__c")]
    public string Description { get; init; }

    [JsonPropertyName("advpm__Primary_Account__c")]
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string PrimaryAccountId { get; init; }

    [JsonPropertyName("advpm__Primary_Contact__c")]
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string PrimaryContactId { get; init; }

    [JsonPropertyName("advpm__Stage__c")]
    public string Stage { get; init; }

    [JsonPropertyName("advpm__Status__c")]
    public string Status { get; init; }

    [JsonPropertyName("advpm__Type__c")]
    public string Type { get; init; }
}



/// <summary>
/// Note tied to a matter by MatterId; its Name field becomes Subject and Comments__c becomes
/// Description.
/// </summary>
public record NoteJson : JsonBase
{
    [JsonPropertyName("advpm__Matter__c")]
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string MatterId { get; init; }

    [JsonPropertyName("advpm__Type__c")]
    public string Type { get; init; }

    [JsonPropertyName("advpm__Date__c")]
    public DateTimeOffset? Date { get; init; }

    [JsonPropertyName("Name")]
    public string Subject { get; init; }

    [JsonPropertyName("advpm__Comments__c")]
    public string Description { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Keeps whatever the base display adds, then appends Subject to the Data part.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    }
}



/// <summary>
/// Participant that links a matter to an account, a contact or a staff user, with a role and a
/// comment.
/// </summary>
public record ParticipantJson : JsonBase
{
    [JsonPropertyName("advpm__Account__c")]
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string AccountId { get; init; }

    [JsonPropertyName("advpm__Contact__c")]
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string ContactId { get; init; }

    [JsonPropertyName("advpm__Matter__c")]
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string MatterId { get; init; }

    [JsonPropertyName("advpm__Staff__c")]
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string UserId { get; init; }

    [JsonPropertyName("advpm__Role__c")]
    public string Role { get; init; }

    [JsonPropertyName("advpm__Comment__c")]
    public string Note { get; init; }
}



public record RateGroupJson : JsonBase
{
    /// <summary>
    /// Non-nullable bool: a missing field gives false, while a JSON null throws JsonException
    /// during deserialization.
    /// </summary>
    [JsonPropertyName("advpm__Active__c")]
    public bool IsActive { get; init; }

    [JsonPropertyName("advpm__Code__c")]
    public string ReferenceCode { get; init; }

    [JsonPropertyName("Name")]
    public string Subject { get; init; }

    [JsonPropertyName("advpm__Description__c")]
    public string Description { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // After the base display, ReferenceCode goes into the Prefix part and Subject into the
        // Data part.
        return base.GetDebuggerDisplayBuilder(Builder).Prefix.Add(ReferenceCode).Data.Add(Subject);
    }
}
