/*
 * Holds a matter's summary fields for JSON with System.Text.Json, and shows the matter description
 * in the debugger through DisplayRecord's display hook.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Leap
{
	public record MatterDetailInfoJson : DisplayRecord
	{
		/// <summary>
		/// The required modifier makes every object initializer set all five properties, and
		/// System.Text.Json rejects JSON that lacks any of these keys with a JsonException, so the
		/// empty-string defaults are always replaced.
		/// </summary>
		[JsonPropertyOrder(1010000), JsonPropertyName("matterDescription")] public required string MatterDescription { get; init; } = "";
		[JsonPropertyOrder(1020000), JsonPropertyName("customDescription")] public required string CustomDescription { get; init; } = "";
		[JsonPropertyOrder(1030000), JsonPropertyName("matterFileNumber")] public required string MatterFileNumber { get; init; } = "";
		[JsonPropertyOrder(1040000), JsonPropertyName("matterTypeID")] public required string MatterTypeId { get; init; } = "";
		[JsonPropertyOrder(1050000), JsonPropertyName("matterType")] public required string MatterType { get; init; } = "";

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(MatterDescription)
			;
	}
}
