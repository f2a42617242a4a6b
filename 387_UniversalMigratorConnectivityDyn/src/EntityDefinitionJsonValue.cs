using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// One side of a boolean option set, pairing the stored bool with whether it may be changed.
/// </summary>
[PublicAPI]
public record EntityDefinitionJsonValue : DisplayRecord
{
    /// <summary>
    /// The <see cref="bool"/> value that is represented by this instance.
    /// </summary>
    [JsonInclude]
    [JsonPropertyName("Value")]
    public required bool Value { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    /// <summary>
    /// A value indicating whether the value of this instance can be changed.
    /// </summary>
    [JsonInclude]
    [JsonPropertyName("CanBeChanged")]
    public required bool CanBeChanged { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    /// <summary>
    /// The logical name of the managed property.
    /// </summary>
    [JsonInclude]
    [JsonPropertyName("ManagedPropertyLogicalName")]
    public string? ManagedPropertyLogicalName { get; [UsedImplicitly] [JsonConstructorOnly] init; } = null;

    /// <summary>
    /// The debugger marks the value read-only exactly when CanBeChanged is false.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Value)
                .Status.IsReadOnly(!CanBeChanged);
}
