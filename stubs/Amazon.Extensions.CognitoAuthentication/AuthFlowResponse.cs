// Stands in for Amazon.Extensions.CognitoAuthentication.AuthFlowResponse (Amazon.Extensions.CognitoAuthentication, not served).
using Amazon.CognitoIdentityProvider.Model;

namespace Amazon.Extensions.CognitoAuthentication;

public class AuthFlowResponse
{
	public AuthenticationResultType? AuthenticationResult { get; set; }
}
