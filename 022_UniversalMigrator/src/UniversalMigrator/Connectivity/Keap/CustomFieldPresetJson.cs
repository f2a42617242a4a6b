/*
 * String-keyed record carrying a Label, which its debugger display appends as data.
 */
namespace UniversalMigrator.Connectivity.Keap;


public record CustomFieldPresetJson : IdRecord<string>
{
	public string Label { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Label);
}
