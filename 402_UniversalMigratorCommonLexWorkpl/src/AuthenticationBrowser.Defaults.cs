// The other half of AuthenticationBrowser: the half holding these three fields is not in this repository,
// so they are written here from how DetectAsync and GetUriAsync read them.
using UniversalMigrator.Connectivity.LexWorkplace;

namespace UniversalMigrator.Common.LexWorkplace.Agents;

public partial class AuthenticationBrowser
{
	/// <summary>
	/// The start of the sign-in page's address; the web host's name is joined on.
	/// </summary>
	private static readonly string s_AuthorizeUri = Uri.UriSchemeHttps + Uri.SchemeDelimiter;

	/// <summary>
	/// No refresh token until the browser's storage holds one.
	/// </summary>
	private static readonly string s_RefreshToken = string.Empty;

	/// <summary>
	/// The client id of the US shard until the browser's storage names another.
	/// </summary>
	private static readonly string s_ClientId = Shards.US.Cognito_ClientId;
}
