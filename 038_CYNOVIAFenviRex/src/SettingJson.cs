/*
 * One setting record keyed by string; its debugger display shows Value, with Description as a
 * postfix.
 */
namespace CYNOVIA.FenviRex;

public record SettingJson : JsonBase<string, SettingForeignKeysJson>
{
    public required string Description { get; init; }

    public required string Value { get; init; }
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value).Postfix.Add(Description);
}
