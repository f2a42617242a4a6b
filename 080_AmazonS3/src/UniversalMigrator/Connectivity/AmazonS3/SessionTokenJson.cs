namespace UniversalMigrator.Connectivity.AmazonS3;

/// <summary>Session token JSON.</summary>
/// <remarks>Reference: https://docs.amazonaws.cn/en_us/IAM/latest/UserGuide/id_credentials_temp_request.html</remarks>
public record SessionTokenJson
	: DisplayRecord
{
	/// <summary>The access key.</summary>
	public string? Key { get; init; }

	/// <summary>The access secret.</summary>
	public string? Secret { get; init; }

	/// <summary>The session token.</summary>
	public string? SessionToken { get; init; }
}
