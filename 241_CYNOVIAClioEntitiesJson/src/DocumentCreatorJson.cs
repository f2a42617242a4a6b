/*
 * Id reference that also records a creator type, which it shows in the Type part of the debugger
 * display.
 */
namespace CYNOVIA.Clio.Entities.Json;

public record DocumentCreatorJson :
    IdReferenceJson<long>
{
    public required DocumentCreatorType Type { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(this.Type);
}
