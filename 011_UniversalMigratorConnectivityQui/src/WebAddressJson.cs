/*
 * Holds the string from the JSON property "URI" as Value. It has no debugger display override, so
 * it uses the JsonRecord one. ToString prints "WebAddressJson { Value = ... }", with any base
 * members placed first.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.Quickbooks;


namespace UniversalMigrator.Connectivity.Quickbooks;
public record WebAddressJson : JsonRecord
{
	[JsonPropertyName("URI")]
	public string Value { get; init; }
	#region Debugging and Diagnostics.
	public override string ToString()
	{
		var Builder = new StringBuilder();
		Builder.Append(nameof(WebAddressJson));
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
