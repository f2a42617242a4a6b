/*
 * One column option in a report request, identified only by its field name, which defaults to
 * empty.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

public record ReportRequestColumnOptions : JsonBase
{
	[JsonPropertyName("fieldName")]
	public string fieldName { get; init; } = "";

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(fieldName);
	}
}
