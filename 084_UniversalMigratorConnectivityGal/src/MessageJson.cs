/*
 * Immutable record wrapping one message text, which the debugger summary shows under Data.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public record MessageJson : DisplayRecord
{
    public string Message { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Message);
}
