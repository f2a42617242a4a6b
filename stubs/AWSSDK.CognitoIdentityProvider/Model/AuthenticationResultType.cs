// Stands in for Amazon.CognitoIdentityProvider.Model.AuthenticationResultType (AWSSDK.CognitoIdentityProvider, not served):
// the tokens of a successful sign-in or refresh.
namespace Amazon.CognitoIdentityProvider.Model;

public class AuthenticationResultType
{
	public string? AccessToken { get; set; }

	/// <summary>Lifetime of the access and ID tokens, in seconds.</summary>
	public int? ExpiresIn { get; set; }

	public string? IdToken { get; set; }

	public string? RefreshToken { get; set; }

	public string? TokenType { get; set; }
}
