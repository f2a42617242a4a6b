/*
 * Base for response bodies: maps the "@odata.nextLink" next-page URL and an optional error object.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Sharepoint;

public record ResponseJson : DisplayRecord
{
	[JsonPropertyName("@odata.nextLink")]
	public string? Page_Next { get; init; }

	public ErrorJson? Error { get; init; }
}
