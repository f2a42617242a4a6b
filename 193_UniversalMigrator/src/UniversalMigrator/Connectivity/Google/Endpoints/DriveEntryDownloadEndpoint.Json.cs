/*
 * JSON payload of a finished download operation, carrying the file's download URI.
 */
namespace UniversalMigrator.Connectivity.Google.Endpoints;

using System.Text.Json.Serialization;

public record DownloadFileResponse
: System.Text.Json.JsonRecord
{
	public string DownloadUri { get; init; } = null!;
}
