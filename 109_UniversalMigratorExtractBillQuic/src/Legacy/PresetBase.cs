/*
 * Abstract base for string-keyed legacy records that adds a required Subject shown in the debugger
 * display.
 */
namespace UniversalMigrator.Extract.BillQuick.Legacy;

public abstract record PresetBase : UniversalMigrator.Storage.Legacy.LegacyRecord<string>
{
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
}
