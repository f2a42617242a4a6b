// Stands in for Intuit.Ipp.Security.OAuth2RequestValidator and IRequestValidator (IppDotNetSdkForQuickBooksApiV3,
// not served): holds the bearer token and writes it onto each request.
using System.Net.Http;
using System.Net.Http.Headers;

namespace Intuit.Ipp.Security;

public interface IRequestValidator
{
	void Authorize(HttpRequestMessage Request);
}

public class OAuth2RequestValidator : IRequestValidator
{
	public string AccessToken { get; set; }

	public OAuth2RequestValidator(string accessToken)
	{
		AccessToken = accessToken;
	}

	public void Authorize(HttpRequestMessage Request)
	{
		Request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);
	}
}
