/*
 * Maps one contact-info type entry from JSON, keyed by ContactInfoTypeId, with its name and
 * modified time.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public record ValueAddressTypeJson : JsonRecord<long>, IModified
{
	[JsonPropertyName("ContactInfoTypeId")]
	public override long Id { get; init; }
	public string?       ContactInfoTypeName { get; init; }
	public DateTimeOffset? Modified { get; init; }


	/// <summary>
	/// Debugger text adds ContactInfoTypeName to the base record's data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(ContactInfoTypeName);
	}
}
