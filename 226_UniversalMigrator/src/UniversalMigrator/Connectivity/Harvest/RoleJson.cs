/*
 * Holds a role name and its user ids; only the name reaches the debugger display.
 */
using System.Collections.Immutable;
using System.Web;

namespace UniversalMigrator.Connectivity.Harvest;

public record RoleJson : JsonBase
{
    public string? Name { get; init; }
    /// <summary>
    /// Nullable, so an unset list stays distinct from an empty one.
    /// </summary>
    public ImmutableArray<long>? User_Ids { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
    }
}
