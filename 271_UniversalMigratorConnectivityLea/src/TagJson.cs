/*
 * Tag read from JSON: an optional tag name on top of JsonRecord<long>, added to the debugger
 * display.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record TagJson
	: JsonRecord<long>
{
	[JsonPropertyName("tag_name")]
	public String? TagName { get; init; } = null;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.TagName);
}
