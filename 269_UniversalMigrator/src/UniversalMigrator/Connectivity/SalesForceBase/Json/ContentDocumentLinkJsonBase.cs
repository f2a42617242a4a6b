/*
 * Links a content document to another entity by two ids; each id goes through
 * SalesforceIdConverter when serialized or deserialized.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// https://developer.salesforce.com/docs/atlas.en-us.object_reference.meta/object_reference/sforce_api_objects_contentdocumentlink.htm
/// </summary>
public record ContentDocumentLinkJsonBase : JsonBase
{
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? ContentDocumentId { get; init; }

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? LinkedEntityId { get; init; }
}
