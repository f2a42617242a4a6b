using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
/// Represents an API object type for a user role.
/// </summary>
[SuppressMessage("Usage", "CA2225: Operator overloads have named alternates")]
public record UserRoleJson : JsonBase<long>
{
    /// <summary>
    /// Gets the value of the Description property.
    /// </summary>
    /// <value>
    /// The optional value of the property.
    /// </value>
    public string? Description { get; init; }

    /// <summary>
    /// Gets the value of the Name property.
    /// </summary>
    /// <value>
    /// The optional value of the property.
    /// </value>
    public string? Name { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
