/*
 * Command that sends one arbitrary name and value, adding the pair both to the content and to the
 * debugger display.
 */
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;

namespace UniversalMigrator.Connectivity.Dordelio;

public record CustomCommand : CommandBase
{
	public required string Name { get; init; }
	public required object Value { get; init; }

	protected override ExpandoObject GetNextContent()
	{
		// Starting from the base content keeps any properties added higher up the record chain.
		return base.GetNextContent().AddProperty(Value, Name);
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.AddNameValue(Name, Value);
	}
}
