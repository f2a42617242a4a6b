/*
 * Maps the current user's first name, last name, app id and username from JSON as unparsed
 * strings.
 */
using System;
using System.Text.Json.Annotations;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.VFairs;

public record GetCurrentUserJsonUser : JsonRecord<String>
{
	[JsonPropertyName("first_name")]
	public String First_Name { get; init; }
		= default!;

	[JsonPropertyName("last_name")]
	public String Last_Name { get; init; }
		= default!;

	[JsonPropertyName("app_id")]
	public String App_Id { get; init; }
		= default!;

	[JsonPropertyName("username")]
	public String UserName { get; init; }
		= default!;

	/// <summary>
	/// Adds both the first and last name to the debugger display, after the base record's own
	/// entries.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder) 
			.Data.Add(First_Name, Last_Name);
	}
}
