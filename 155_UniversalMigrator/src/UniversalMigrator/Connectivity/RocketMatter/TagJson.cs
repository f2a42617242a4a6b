/*
 * Tag record that adds a Name to its base; the debugger display appends the name after the base
 * fields.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public record TagJson : LongJsonBase {
	public string Name {
#pragma warning disable IDE0032
		get => field;
		init => field = value;
#pragma warning restore IDE0032
	}

	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) {
		return base.GetDebuggerDisplayBuilder(Builder: Builder).Data
			.Add(this.Name);
	}
}
