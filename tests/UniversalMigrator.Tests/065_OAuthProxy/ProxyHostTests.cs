/*
 * Checks the URIs a proxy host built from a root URI hands out: the OAuth redirect, which carries
 * the escaped return address as its state parameter, and the success and error pages, which carry
 * a title and message as an escaped query.
 */
using OAuthProxy;

namespace UniversalMigrator.Tests.OAuthProxy;

public class ProxyHostTests
{
	// UriBuilder.ToString writes the port, so the addresses carry :443.
	private static readonly ProxyHost Host = ProxyHosts.CreateFromRootUri("https://proxy.example/v1");

	[Theory]
	[InlineData("https://app.example/done?a=1", "https://proxy.example:443/v1/oauth?state=https%3A%2F%2Fapp.example%2Fdone%3Fa%3D1")]
	[InlineData(" ", "https://proxy.example:443/v1/oauth")]
	[InlineData(null, "https://proxy.example:443/v1/oauth")]
	public void RedirectUri_CarriesReturnAddressInState(string? RedirectTo, string Expected) =>
		Assert.Equal(Expected, Host.GetRedirectUri(RedirectTo));

	/// <summary>
	/// A blank title or message is left out of the query. With both blank the URI ends at the path
	/// and has no question mark at all.
	/// </summary>
	[Theory]
	[InlineData("Signed in", "You may close this tab.", "?Title=Signed%20in&Message=You%20may%20close%20this%20tab.")]
	[InlineData(" ", "Done", "?Message=Done")]
	[InlineData(null, " ", "")]
	public void MessageUris_DropBlankValues(string? Title, string? Body, string ExpectedQuery)
	{
		Assert.Equal("https://proxy.example:443/v1/success" + ExpectedQuery, Host.GetSuccessUri(Title, Body));
		Assert.Equal("https://proxy.example:443/v1/error" + ExpectedQuery, Host.GetErrorUri(Title, Body));
	}

	[Fact]
	public void ErrorUri_FromException_TakesTypeNameAsTitle() =>
		Assert.Equal(
			"https://proxy.example:443/v1/error?Title=TimeoutException&Message=Too%20slow",
			Host.GetErrorUri(new TimeoutException("Too slow")));
}
