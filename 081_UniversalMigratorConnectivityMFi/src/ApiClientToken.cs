/*
 * Holds the access token string that the client sends in its authentication header.
 */
namespace UniversalMigrator.Connectivity.MFiles;

public record ApiClientToken : DisplayRecord
{
	public required string Value { get; init; }
}
