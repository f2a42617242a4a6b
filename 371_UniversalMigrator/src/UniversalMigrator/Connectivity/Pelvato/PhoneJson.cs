/*
 * Holds a phone number from JSON as three optional text parts and appends them, in order, to the
 * inherited debugger display.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

#nullable enable

namespace UniversalMigrator.Connectivity.Pelvato;

public record PhoneJson : JsonRecord
{
	/// <summary>
	/// The attribute maps this property to the "$type" member, which is not a legal C# name.
	/// </summary>
	[JsonPropertyName("$type")]
	public string? JsonType { get; init; }
	public string? AreaCode { get; init; }
	public string? LocalNumber { get; init; }
	public string? Extension { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
		base.GetDebuggerDisplayBuilder( Builder )
			.Data.Add( AreaCode )
			.Data.Add( LocalNumber )
			.Data.Add( Extension );
}
