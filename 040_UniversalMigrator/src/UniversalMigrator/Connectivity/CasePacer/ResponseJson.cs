/*
 * Base for API response envelopes, holding the OData context string read from @odata.context.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public record ResponseJson : JsonRecord
{
	[JsonPropertyName("@odata.context")]
	public string? Context { get; init; }


	/// <summary>
	/// Returns the base debugger display unchanged.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
		return base.GetDebuggerDisplayBuilder(Builder);
	}
}
