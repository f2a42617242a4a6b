/*
 * Unwraps the "user" object into the current user's details record.
 */
using System.Text.Json.Annotations;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.VFairs;

public record GetCurrentUserJson : JsonRecord
{
	[JsonPropertyName("user")]
	public GetCurrentUserJsonUser User { get; init; }
		= default!;
}
