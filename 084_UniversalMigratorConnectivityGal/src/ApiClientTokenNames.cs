/*
 * Names the three keys an API client token is built from, reusing the ApiClientToken property
 * names, and groups them in one set.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Galnonix;

public static class ApiClientTokenNames
{
    public static string DeviceId { get; } = nameof(ApiClientToken.DeviceId);

    public static string UserToken { get; } = nameof(ApiClientToken.UserToken);

    public static string OrganizationId { get; } = nameof(ApiClientToken.OrganizationId);

    /// <summary>
    /// This set compares keys ignoring case, so "deviceid" is a member.
    /// </summary>
    public static ImmutableHashSet<string> All { get; } = new[] { DeviceId, UserToken, OrganizationId }.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
}
