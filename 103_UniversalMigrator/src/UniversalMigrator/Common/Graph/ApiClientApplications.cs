/*
 * Defines the single application registration used for both engine and Graph API authorization. It
 * takes its redirect URI from the default proxy host and lists the scopes it requests.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Common.Graph;

internal static class ApiClientApplications
{
    public static ApiClientApplication UniversalMigrator { get; } = new()
    {
        Name = "Mutual Engine & Graph-API Authorization Programs",
        Tenant = "<tenant-id>",
        Key = "<client-id>",
        Secret = "<client-secret>",
        RedirectUri = OAuthProxy.ProxyHosts.Default.RedirectUri,
        Scopes = [
            "Application.ReadWrite.All",
            "AppRoleAssignment.ReadWrite.All",
            "AuditLog.Read.All",
            "CloudPC.Read.All",
            "DelegatedPermissionGrant.ReadWrite.All",
            "Device.Read.All",
            "Directory.ReadWrite.All",
            "DeviceManagementManagedDevices.PrivilegedOperations.All",
            "oAuth2Permission.Grant",
            ]
    };


    /// <summary>
    /// This must stay after UniversalMigrator, because static initializers run in text order.
    /// Placed earlier, All would hold null.
    /// </summary>
    public static ImmutableArray<ApiClientApplication> All { get; } = [UniversalMigrator];
}
