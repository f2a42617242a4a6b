/*
 * Holds a project record with an account identifier and a combined name and number; only the
 * latter reaches the debugger display.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record ProjectJson : JsonBase
{
    public string AccountGuid { get; init; } = string.Empty;
    public string NameAndNumber { get; init; } = string.Empty;
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(NameAndNumber);
}
