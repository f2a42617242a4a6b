/*
 * Token response body; Value holds the token and is null when absent.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.MFiles;

public record AuthenticationResponseJson : JsonRecord
{
	public string? Value { get; init; }
}
