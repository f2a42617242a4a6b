/*
 * Maps one address-location value-list entry from JSON, keyed by ContactTypeId, with its name and
 * modified time.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public record ValueAddressLocationJson : JsonRecord<long>, IModified
{
	[JsonPropertyName("ContactTypeId")]
	public override long Id { get; init; }
	public string?       ContactTypeName { get; init; }
	public DateTimeOffset? Modified { get; init; }


	/// <summary>
	/// Debugger text adds ContactTypeName to the base record's data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(ContactTypeName);
	}
}
