// The text of this table is not in this repository: the browser sign-in page's path and the keys
// under which the page stores its token. Each constant gives its own name.

namespace UniversalMigrator.Common.Pelvato.Agents;

internal static class BrowserTextKeys
{
	public const string LoginPath = nameof(LoginPath);
	public const string MsalTokenKey = nameof(MsalTokenKey);
	public const string NtsStaging = nameof(NtsStaging);
	public const string TokenKey = nameof(TokenKey);
}
