/*
 * Maps one event category from JSON, keeping its active flag, name and sequence as unparsed
 * strings.
 */
using System;
using System.Text.Json.Annotations;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.VFairs;

public record EventCategoryJson : JsonRecord<String>
{
	[JsonPropertyName("active")]
	public String Active { get; init; }
		= default!;

	[JsonPropertyName("name")]
	public String Name { get; init; }
		= default!;

	[JsonPropertyName("sequence")]
	public String Sequence { get; init; }
		= default!;

	/// <summary>
	/// Appends the name after whatever the base record adds to the debugger display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder) 
			.Data.Add(Name);
	}
}
