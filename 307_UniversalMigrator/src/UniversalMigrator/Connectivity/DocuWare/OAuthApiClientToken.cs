/*
 * Carries an OAuth access token, refresh token and absolute expiry. Applying it adds a bearer
 * Authorization header and then runs the base behaviour.
 */
namespace UniversalMigrator.Connectivity.DocuWare;

public record OAuthApiClientToken : ApiClientToken
{
	public required string AuthToken { get; init; }

	public required string RefreshToken { get; init; }

	public required DateTimeOffset Expires_At { get; init; }

	public override Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token)
	{
		Target.AddAuthorizationBearer(AuthToken);
		return base.ApplyToAsync(Target, Token);
	}
}
