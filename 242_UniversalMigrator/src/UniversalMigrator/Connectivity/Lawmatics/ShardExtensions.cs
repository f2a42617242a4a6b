/*
 * Builds the OAuth token URI on the shard's API host, or returns an empty string when the shard or
 * host is null.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public static class ShardExtensions
{
    /// <remarks>
    /// <see href="https://apidocs.lawmatics.com/docs/access-token"/>
    /// </remarks>
    public static string AuthorizationUri(this Shard This) => This?.Api?.AbsoluteUri("oauth/token") ?? string.Empty;
}
