// Stands in for Amazon.CognitoIdentityProvider.Model.GetTokensFromRefreshTokenRequest (AWSSDK.CognitoIdentityProvider, not served).
namespace Amazon.CognitoIdentityProvider.Model;

public class GetTokensFromRefreshTokenRequest
{
	public string? ClientId { get; set; }

	public string? RefreshToken { get; set; }
}
