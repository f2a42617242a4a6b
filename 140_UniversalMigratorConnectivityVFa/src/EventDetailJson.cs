/*
 * Maps one event's details from JSON as unparsed strings: times, description, location, location
 * link, and the event and replay URLs.
 */
using System;
using System.Text.Json.Annotations;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.VFairs;

public record EventDetailJson : JsonRecord<String>
{
	/// <summary>
	/// The start time is read from the key "date_of_webinar_lable", so the name must match the JSON
	/// spelling exactly.
	/// </summary>
	[JsonPropertyName("date_of_webinar_lable")]
	public String Utc_Start_Time { get; init; }
		= default!;

	[JsonPropertyName("end_time")]
	public String End_Time { get; init; }
		= default!;

	[JsonPropertyName("description")]
	public String Description { get; init; }
		= default!;

	[JsonPropertyName("location")]
	public String Location { get; init; }
		= default!;

	[JsonPropertyName("location_link")]
	public String Location_Link { get; init; }
		= default!;

	[JsonPropertyName("webinar_url")]
	public String Url { get; init; }
		= default!;

	[JsonPropertyName("replay_url")]
	public String Replay_Url { get; init; }
		= default!;
}
