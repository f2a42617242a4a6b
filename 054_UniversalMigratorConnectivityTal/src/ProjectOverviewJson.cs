/*
 * Wraps the required "Project" JSON object so its contents bind to ProjectDetails.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

public record ProjectOverviewJson : System.Text.Json.JsonRecord<long>
{
	[JsonPropertyName( name: "Project" )]
	public required ProjectOverviewJsonDetails ProjectDetails { get; init; }
}
