using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus;

/// <summary>
/// 	<para>
/// 		Represents a JSON response object containing a phone number.
/// 	</para>
/// </summary>
/// <remarks>
/// 	<para>
/// 		This is not a comprehensive list of the available properties.
/// 	</para>
/// </remarks>
public record PhoneJson : DisplayRecord
{
	public required bool Is_Primary { get; init; }
	public required string? Type { get; init; }
	/// <summary>
	/// StringParseJsonConverter reads the value, so a phone number sent in a form other than a JSON
	/// string can still land in this non-null string.
	/// </summary>
	[JsonConverter(typeof(StringParseJsonConverter))]
	public required string Value { get; init; }
	/// <summary>
	/// Debugger display lists the phone type, then the number, then primary status, in that order.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Type)
		.Data.Add(Value)
		.Status.IsPrimary(Is_Primary);
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append($"{GetType().Name} {{");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}
	/// <summary>
	/// A comma follows base members only when the base wrote any; always returns true because
	/// Is_Primary is always written.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(',');
		builder.Append($" Is_Primary = {Is_Primary}");
		builder.Append($", Type = {Type}");
		builder.Append($", Value = {Value}");
		return true;
	}
}
