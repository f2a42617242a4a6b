/*
 * Registers the known API client applications: one custom admin app that returns to the default
 * proxy redirect address, and All, which holds just that app for callers that loop over registered
 * apps.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Common.DocuWare;

public static class ApiClientApplications
{
	public static string DefaultRedirectUri { get; } = OAuthProxy.ProxyHosts.Default.RedirectUri;

	public static ApiClientApplication CustomAdminApp { get; } = new ApiClientApplication()
	{
		Name = "",
		Key = "",
		Secret = "",
		RedirectUri = DefaultRedirectUri,
	};

	public static ImmutableArray<ApiClientApplication> All { get; } = ImmutableArray.Create
	(
		CustomAdminApp
	);
}
