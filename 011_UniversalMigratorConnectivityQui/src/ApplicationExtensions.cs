/*
 * Builds an Intuit OAuth2Client from an Application's credentials and its shard's authorization
 * URI, with the SDK's logging turned off.
 */
using Intuit.Ipp.OAuth2PlatformClient;

namespace UniversalMigrator.Connectivity.Quickbooks;

public static class ApplicationExtensions
{
    public static OAuth2Client ToAuthClient(this Application This)
    {
        string RedirectUri = This.RedirectUri;

        OAuth2Client Result = new(This.Key, This.Secret, RedirectUri, This.Shard.AuthorizationUri) {CustomLogger = Serilog.Core.Logger.None};

        return Result;
    }
}
