using System.Extensions;

namespace CYNOVIA.Clio.Entities.Json;

/// <summary>Describes the berth of a firm user within the organization</summary>
public record UserRoleJson : JsonBase<long, UserRoleJson> {
    /// <summary>The name of the position within the firm</summary>
    public string Name {
        // The sole field added to the base debugger display for a role.
        get;
        init;
    }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
           .Data.Add(Name);
}
