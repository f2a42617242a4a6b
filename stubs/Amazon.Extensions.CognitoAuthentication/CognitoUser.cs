// Stands in for Amazon.Extensions.CognitoAuthentication.CognitoUser (Amazon.Extensions.CognitoAuthentication,
// not served). The Secure Remote Password sign-in the library performs is not part of this stand-in:
// StartWithSrpAuthAsync raises NotSupportedException, so callers fall back to their other sign-in paths.
using Amazon.CognitoIdentityProvider;

namespace Amazon.Extensions.CognitoAuthentication;

public class CognitoUser
{
	public CognitoUser(string userID, string clientID, CognitoUserPool pool, AmazonCognitoIdentityProviderClient provider,
		string? clientSecret = null, string? status = null, string? username = null, Dictionary<string, string>? attributes = null)
	{
	}

	public Task<AuthFlowResponse> StartWithSrpAuthAsync(InitiateSrpAuthRequest srpRequest, CancellationToken cancellationToken = default)
		=> throw new NotSupportedException("The Cognito SRP sign-in is not available in this build.");
}
