// Stands in for Amazon.Extensions.CognitoAuthentication.CognitoUserPool (Amazon.Extensions.CognitoAuthentication,
// not served): a user pool and the app client that signs in to it.
using Amazon.CognitoIdentityProvider;

namespace Amazon.Extensions.CognitoAuthentication;

public class CognitoUserPool
{
	public CognitoUserPool(string poolID, string clientID, AmazonCognitoIdentityProviderClient provider, string? clientSecret = null)
	{
	}
}
