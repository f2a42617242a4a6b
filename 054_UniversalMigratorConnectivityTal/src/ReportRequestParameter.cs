/*
 * One key/value pair in a report request's parameters. Both parts are strings and default to
 * empty, so numbers must be formatted first.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

public record ReportRequestParameter : JsonBase
{
	[JsonPropertyName("key")]
	public string key { get; init; } = "";

	[JsonPropertyName("value")]
	public string value { get; init; } = "";

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.AddNameValue((object)key, (object)value);
	}
}
