/*
 * Holds an account's combined name-and-number text and UTBMS flag, and adds the name-and-number to
 * the base debugger display.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record AccountJson : JsonBase {
	public string NameAndNumber { get; init; } = string.Empty;
	public bool UtbmsIsEnabled { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(NameAndNumber);
}
