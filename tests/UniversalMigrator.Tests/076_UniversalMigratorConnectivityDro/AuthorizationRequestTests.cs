/*
 * Checks that an AuthorizationRequest becomes the OAuth form under its wire field names, leaving
 * out fields that are blank, such as a redirect URI of a single space.
 */
using UniversalMigrator.Connectivity.DropBox;

namespace UniversalMigrator.Tests.ConnectivityDropBox;

public class AuthorizationRequestTests
{
	[Fact]
	public void ToDictionary_GivesTheOAuthFormAndLeavesOutBlankFields()
	{
		var Form = new AuthorizationRequest
		{
			Application_Key = "key",
			Application_Secret = "secret",
			Application_RedirectUri = " ",
			Grant_Type = UniversalMigrator.Connectivity.DropBox.Constants.FieldNames.Refresh_Token,
			Refresh_Token = "r1",
		}.ToDictionary();

		Assert.Equal(
			new Dictionary<string, string> { ["client_id"] = "key", ["client_secret"] = "secret", ["grant_type"] = "refresh_token", ["refresh_token"] = "r1" },
			Form);
	}
}
