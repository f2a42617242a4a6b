/*
 * Describes one LegalServer custom field definition as read from JSON, with its type, name, flags,
 * groups, practice ids and option text. Groups and Practice_Ids stay null when the JSON omits
 * them, which is distinct from an empty array.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LegalServer;

public record CustomFieldDefinitionJson : JsonRecord
{
    public CustomFieldDefinitionJsonType Type { get; init; }
    public string? Name { get; init; }
    public bool IsDefault { get; init; }
    public bool IsRequired { get; init; }
    public ImmutableArray<string?>? Groups { get; init; } = null;
    public ImmutableArray<long>? Practice_Ids { get; init; } = null;
    public string? Option { get; init; }

    /// <summary>
    /// The debugger display adds the field type and then its name to the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type)
        .Data.Add(Name);
}
