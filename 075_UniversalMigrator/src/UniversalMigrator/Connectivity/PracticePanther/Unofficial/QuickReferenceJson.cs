/*
 * Holds a quick reference with a name and a code; the debugger display adds the name as data and
 * the code as a postfix.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record QuickReferenceJson : JsonBase
{
    public string Name { get; init; } = string.Empty;
    public string Code { get; init; } = string.Empty;
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name)
        .Postfix.Add(Code);
}
