/*
 * Defines three records: preset definitions and presets, both derived from UuidBase<long>, and
 * processes derived from JsonBase<string>. Each adds its name to the base debugger display, and a
 * process also adds its type.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LegalServer;

public record PresetDefinitionJson : UuidBase<long>
{
    public required string Name { get; init; }
    public required string? Description { get; init; }
    public required string Table_Name { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

public record PresetJson : UuidBase<long>
{
    public required string Name { get; init; }
    /// <summary>
    /// Unlike the required members, List_Order and Active may be omitted from an initializer,
    /// leaving null and false.
    /// </summary>
    public long? List_Order { get; init; }
    public bool Active { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

public record ProcessJson : JsonBase<string>
{
    public required string Type { get; init; }
    public required string Name { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Name);
}
