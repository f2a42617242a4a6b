using System.Text.Json;

namespace UniversalMigrator.Connectivity.AmazonS3;

/// <summary>User JSON.</summary>
public record UserJson
	: JsonRecord<string>
{
	/// <summary>The Unique trusted identifier for the user.</summary>
	public required string Arn { get; init; }

	/// <summary>The unique identifier for the user.</summary>
	public required string UserId { get; init; }

	/// <summary>The identifier of the account that owns the user.</summary>
	public required string AccountId { get; init; }
}
