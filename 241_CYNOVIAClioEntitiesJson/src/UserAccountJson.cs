using System.Extensions;

namespace CYNOVIA.Clio.Entities.Json;
/// <summary>Describes the subscription information for a specific account</summary>
public record UserAccountJson : JsonBase<long, UserAccountJson> {
    /// <summary>The name of the firm</summary>
    public string Name {
        get;
        init;
    }

    /// <summary>The subscription state of the account</summary>
    public UserAccountState State {
        // Shown as the status part of the debugger display, next to the firm name in the data
        // part.
        get;
        init;
    }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
           .Data.Add(Name)
           .Status.Add(State);
}
