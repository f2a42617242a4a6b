/*
 * Maps a JSON customer type's Name and Active values onto this record, and adds the name to the
 * base debugger display.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record CustomerTypeJson : JsonBase
{
	[JsonPropertyName("Name")]
	public string Name { get; init; }

	[JsonPropertyName("Active")]
	public bool IsActive { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
