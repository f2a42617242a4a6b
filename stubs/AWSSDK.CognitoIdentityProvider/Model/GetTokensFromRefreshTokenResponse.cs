// Stands in for Amazon.CognitoIdentityProvider.Model.GetTokensFromRefreshTokenResponse (AWSSDK.CognitoIdentityProvider, not served).
namespace Amazon.CognitoIdentityProvider.Model;

public class GetTokensFromRefreshTokenResponse
{
	public AuthenticationResultType? AuthenticationResult { get; set; }
}
