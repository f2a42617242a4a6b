/*
 * Defines fixed client-application settings as static singletons: an admin-scoped custom app, a
 * user-scoped custom app and an admin-scoped template, each using the default proxy redirect URI.
 */
using OAuthProxy;

using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Common.IManageWork;

public static class ApiClientApplications
{
    /// <summary>
    /// Keep this above the apps: static initializers run in text order, so if it moved below them,
    /// they would read null.
    /// </summary>
    public static string DefaultRedirectUri { get; } = ProxyHosts.Default.RedirectUri;

    public static ApiClientApplication CustomAdminApp { get; } =
        new()
        {
            Name = a.bn.ni(),
            Key = a.bn.ni(),
            Secret = a.bn.ni(),
            Scope = ApiClientApplicationScope.Admin,
            RedirectUri = DefaultRedirectUri,
        };

    public static ApiClientApplication CustomUserApp { get; } =
        new()
        {
            Name = a.bn.ni(),
            Key = a.bn.ni(),
            Secret = a.bn.ni(),
            Scope = ApiClientApplicationScope.User,
            RedirectUri = DefaultRedirectUri,
        };

    public static ApiClientApplication Template { get; } =
        new()
        {
            Name = a.bn.nj(),
            Key = a.bn.nk(),
            Secret = a.bn.nk(),
            Scope = ApiClientApplicationScope.Admin,
            RedirectUri = DefaultRedirectUri,
        };

    /// <summary>
    /// Declared last for the same ordering reason; Template is left out.
    /// </summary>
    public static ImmutableArray<ApiClientApplication> All { get; } = [CustomAdminApp, CustomUserApp];
}
