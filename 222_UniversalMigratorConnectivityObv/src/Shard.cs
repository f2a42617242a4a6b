using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
/// Represents a cloud-based account or environment.
/// </summary>
[SuppressMessage("Usage", "CA2225: Operator overloads have named alternates")]
public record Shard : DisplayRecord
{
    /// <summary>
    /// Gets the value of the Name property.
    /// </summary>
    /// <value>
    /// The value of the property.
    /// </value>
    public string Name { get; init; } = string.Empty;

    /// <summary>
    /// Gets the value of the HostName property.
    /// </summary>
    /// <value>
    /// The value of the property.
    /// </value>
    public string HostName { get; init; } = string.Empty;

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name)
            .Postfix.Add(HostName);
}
