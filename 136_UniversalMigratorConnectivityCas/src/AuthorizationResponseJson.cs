namespace UniversalMigrator.Connectivity.CasePeer;

/// <summary>
/// The answer to a token request. Expires_At is not sent: it is worked out from Expires_In when
/// the answer comes.
/// </summary>
public record AuthorizationResponseJson : JsonRecord
{
	public string? Access_Token { get; init; }

	public string? Refresh_Token { get; init; }

	public long? Expires_In { get; init; }

	public DateTimeOffset? Expires_At { get; init; }
}
