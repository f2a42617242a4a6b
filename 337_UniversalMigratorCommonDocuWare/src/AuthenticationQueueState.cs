/*
 * Carries the app key and random request id of one sign-in. The queue serializes this into the
 * return address and reads it back on callback to find the app and check the request.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Common.DocuWare;

public record AuthenticationQueueState : DisplayRecord
{
	public string Key { get; init; }

	/// <summary>
	/// The random id of the sign-in this state was handed out with.
	/// </summary>
	public string Request { get; init; }

	/// <summary>
	/// The debugger display adds only Key to the base data; Request is not shown.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Key);
	}

	// https://stackoverflow.com/a/76493014
	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append("""{ "Key" : """);
		stringBuilder.Append("");
		if (this.PrintMembers(stringBuilder))
		{
			stringBuilder.Append(' ');
		}
		stringBuilder.Append('}');
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Prints Key after any base members and always reports that something was written, so Request
	/// never appears in the text output.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("""{ "Key" : """);
		builder.Append(Key);

		return true;
	}
}
