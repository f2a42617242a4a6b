/*
 * Adds two optional string fields to the shared user JSON record, each keyed by its own property
 * name.
 */
using System.Text.Json.Serialization;

using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record UserJson : UserJsonBase
{
    /// <summary>
    /// Because of nameof, renaming this property also renames its JSON key.
    /// </summary>
    [JsonPropertyName(nameof(tso_Bar_Number__c))]
    public string? tso_Bar_Number__c { get; init; }

    [JsonPropertyName(nameof(tso_Middle_Initial__c))]
    public string? tso_Middle_Initial__c { get; init; }
}
