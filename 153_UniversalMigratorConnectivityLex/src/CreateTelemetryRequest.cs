/*
 * Request body posted to the telemetry endpoint. Each property maps to a camelCase JSON name
 * through JsonPropertyName. Every property except the session duration is nullable and starts as
 * null.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;

using System.Text.Json;
using System.Text.Json.Serialization;

public partial record CreateTelemetryRequest : System.Text.Json.JsonRecord
{
	[JsonPropertyName("currentPath")]
	public string? CurrentPath { get; init; } = null;

	[JsonPropertyName("userAgent")]
	public string? UserAgent { get; init; } = null;

	[JsonPropertyName("platform")]
	public string? Platform { get; init; } = null;

	[JsonPropertyName("sessionStartTime")]
	public long? SessionStartTime { get; init; } = null;

	/// <summary>
	/// This property is not nullable, so an unset duration is sent as 0 rather than null.
	/// </summary>
	[JsonPropertyName("sessionDurationMs")]
	public long SessionDurationMs { get; init; }

	[JsonPropertyName("branch")]
	public string? Branch { get; init; } = null;

	[JsonPropertyName("runtimeEnvironment")]
	public string? RuntimeEnvironment { get; init; } = null;

	[JsonPropertyName("timestamp")]
	public DateTimeOffset? Timestamp { get; init; } = null;
}
