/*
 * Record for a user's id, email, display name and creation time; Created_At is a non-nullable
 * value, so it holds DateTimeOffset.MinValue when not set.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Wix;

public record UserJson : DisplayRecord
{
	public string? Id { get; init; }
	public string? Email { get; init; }
	public string? Display_Name { get; init; }
	public DateTimeOffset Created_At { get; init; }

}
