/*
 * Maps one event summary from a listing page as unparsed strings: times, title, location,
 * sequence, status and group id. The title is also shown in the debugger display.
 */
using System;
using System.Text.Json.Annotations;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.VFairs;

public record EventSummaryJson : JsonRecord<String>
{
	/// <summary>
	/// Each property starts as null despite its non-nullable type, and stays null when the JSON
	/// omits its key, so readers must check before use.
	/// </summary>
	[JsonPropertyName("end_time")]
	public String End_Time { get; init; }
		= default!;

	[JsonPropertyName("utc_start_time")]
	public String Utc_Start_Time { get; init; }
		= default!;

	[JsonPropertyName("title")]
	public String Title { get; init; }
		= default!;

	[JsonPropertyName("location")]
	public String Location { get; init; }
		= default!;

	[JsonPropertyName("location_link")]
	public String Location_Link { get; init; }
		= default!;

	[JsonPropertyName("sequence")]
	public String Sequence { get; init; }
		= default!;

	[JsonPropertyName("status")]
	public String Status { get; init; }
		= default!;

	[JsonPropertyName("multiple_webinar_group_id")]
	public String Multiple_Webinar_Group_Id { get; init; }
		= default!;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder) 
			.Data.Add(Title);
	}
}
