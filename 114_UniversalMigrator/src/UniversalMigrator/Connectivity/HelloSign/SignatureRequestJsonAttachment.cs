/*
 * Models one attachment entry of a signature request: the signer it belongs to, its name, whether
 * it is required, optional instructions and an optional upload time.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.HelloSign;

[PublicAPI]
public record SignatureRequestJsonAttachment : JsonRecord<string>
{
	public required string Signer            { get; init; }
	public required string Name              { get; init; }
	public required bool Required            { get; init; }
	public required string? Instructions     { get; init; }
	/// <summary>
	/// Nullable, so a JSON null here stays null instead of being converted from Unix seconds.
	/// </summary>
	[JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
	public required DateTimeOffset? Uploaded_At { get; init; }
	

	public override                                    DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Adds only the attachment name to the base debugger output.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}
}
