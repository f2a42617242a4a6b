/*
 * Unwraps the "webinar" object into the event detail record nested under that key.
 */
using System.Text.Json.Annotations;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.VFairs;

internal record EventDetailContainerJson : JsonRecord
{
	[JsonPropertyName("webinar")]
	public EventDetailJson Webinar { get; init; }
		= default!;
}
