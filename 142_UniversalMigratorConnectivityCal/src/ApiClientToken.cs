/*
 * Tokens that write their credentials onto outgoing requests. The base token adds nothing, and the
 * OAuth token adds an authorization header with its access token.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Cal;

public abstract record ApiClientToken : DisplayRecord
{
	public virtual async Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token) { }
}
public record OAuthApiClientToken : ApiClientToken
{
	public required String AccessToken { get; init; }
	public required String RefreshToken { get; init; }
	/// <summary>
	/// Used by the refresh service as the moment the token falls due.
	/// </summary>
	public required DateTimeOffset Expires_At { get; init; }
	public override Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
	{
		Target.AddAuthorizationHeader(AccessToken);
		return base.ApplyToAsync(Target, Token);
	}
}
