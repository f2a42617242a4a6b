/*
 * JSON record for a lawsuit type with a name, modification time and an optional list of custom
 * field records, whose Id maps to the LawsuitTypeId property.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public record LawSuitTypeJson : JsonRecord<long>, IModified
{
    [JsonPropertyName("LawsuitTypeId")]
    public override long Id
    {
        get => base.Id;
        init => base.Id = value;
    }

    public string? LawsuitTypeName { get; init; }
    public DateTimeOffset? Modified { get; init; }
    public ImmutableArray<LawSuitTypeCustomFieldJson>? CustomFields { get; init; }

    /// <summary>
    /// Adds the lawsuit type name to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(LawsuitTypeName);
}
