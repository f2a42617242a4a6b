/*
 * Holds a user group read from JSON, with a string id from its base, its name, type, description,
 * member count, permissions, creator and owners. In the debugger it shows the name and member
 * count.
 */
#pragma warning disable CA1050 // Declare types in namespaces
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Egnyte;

public record GroupJson : JsonRecord<string>
{
    public string Type { get; init; } = null!;

    public string Name { get; init; } = null!;

    public string Description { get; init; } = null!;

    public long UserCount { get; init; }

    public string ResourcePermissions { get; init; } = null!;

    public JsonRecord<long> CreatedBy { get; init; } = null!;

    /// <summary>
    /// Null here means the owner list was not supplied; this is not the same as an empty array.
    /// </summary>
    public ImmutableArray<JsonRecord<long>>? Owners { get; init; } = null!;

    /// <summary>
    /// Name goes into the data part of the display, and UserCount goes in the postfix as a named
    /// expression.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name)
            .Postfix.AddExpression(UserCount, nameof(UserCount))
            ;
    }
}
