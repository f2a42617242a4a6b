namespace UniversalMigrator.Common.Advologix.Agents;

public partial class AuthenticationBrowser
{
	/// <summary>
	/// The scheme put in front of the cookie domains to make the instance addresses.
	/// </summary>
	private const string SecureHttpScheme = "https://";
}
