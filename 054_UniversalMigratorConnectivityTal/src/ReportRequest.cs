/*
 * Request body naming a report by id, with key/value parameters, per-column options and sort
 * overrides.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

public record ReportRequest : JsonBase
{
	[JsonPropertyName("reportID")]
	public long reportID { get; init; }

	/// <summary>
	/// Collections start as Empty, so an unset one is empty rather than a default ImmutableArray or
	/// a null dictionary.
	/// </summary>
	[JsonPropertyName("parameters")]
	public ImmutableArray<ReportRequestParameter> parameters { get; init; } = ImmutableArray<ReportRequestParameter>.Empty;

	[JsonPropertyName("columnOptions")]
	public ImmutableArray<ReportRequestColumnOptions> columnOptions { get; init; } = ImmutableArray<ReportRequestColumnOptions>.Empty;

	[JsonPropertyName("sortOverride")]
	public ImmutableDictionary<string, string> sortOverride { get; init; } = ImmutableDictionary<string, string>.Empty;

	/// <summary>
	/// Shows reportID as the id and the parameters as data; column options and sort overrides are
	/// left out of the display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Id.Add(new long?(reportID)).Data.Add((object)parameters);
	}
}
