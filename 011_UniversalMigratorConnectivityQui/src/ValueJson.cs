/*
 * Holds one string read from the lowercase JSON property "value". The debugger display adds it to
 * the base builder's Data part. ToString prints "ValueJson { Value = ... }", with any base members
 * placed before Value.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.Quickbooks;


namespace UniversalMigrator.Connectivity.Quickbooks;
public record ValueJson : JsonRecord
{
	[JsonPropertyName("value")]
	public string Value { get; init; }
	#region Debugging and Diagnostics.
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value);
	public override string ToString()
	{
		var Builder = new StringBuilder();
		Builder.Append(nameof(ValueJson));
		Builder.Append(" { ");
		if (PrintMembers(Builder))
			Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append($"{nameof(Value)} = ");
		builder.Append(Value);
		return true;
	}
	#endregion
}
