/*
 * Record of five optional UTM tracking strings for a routing form instance; any may be null.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Calendly;

public record RoutingFormInstanceSummaryJsonUtmParameters : JsonRecord
{
	public string? Utm_Campaign { get; init; }
	public string? Utm_Content { get; init; }
	public string? Utm_Medium { get; init; }
	public string? Utm_Source { get; init; }
	public string? Utm_Term { get; init; }
}
