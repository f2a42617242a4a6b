namespace UniversalMigrator.Connectivity.AmazonS3;

/// <summary>Access token JSON.</summary>
public record AccessTokenJson
	: DisplayRecord
{
	/// <summary>The access key.</summary>
	public string? Key { get; init; }

	/// <summary>The access secret.</summary>
	public string? Secret { get; init; }
}
