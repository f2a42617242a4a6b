// Stands in for Amazon.Extensions.CognitoAuthentication.InitiateSrpAuthRequest (Amazon.Extensions.CognitoAuthentication, not served).
namespace Amazon.Extensions.CognitoAuthentication;

public class InitiateSrpAuthRequest
{
	public string? Password { get; set; }
}
