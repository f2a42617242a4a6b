/*
 * Foreign keys for a practice area.
 */
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex;

[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public record PracticeAreaForeignKeysJson : ForeignKeysJson
{
	/// <summary>
	/// Read through LongParseJsonConverter_Nullable, unlike the plain long BillingPreference below.
	/// </summary>
	[JsonConverter(typeof(LongParseJsonConverter_Nullable))] public long? PrimaryParticipantType  { get; init; }
	public long  BillingPreference      { get; init; }
}
