namespace UniversalMigrator.Connectivity.Google;

using System.Text.Json.Serialization;

/// <summary>
/// Common base for every response body the connector reads.
/// </summary>
public record ResponseJson
: System.Text.Json.JsonRecord
{
	// There be nothing here
}
