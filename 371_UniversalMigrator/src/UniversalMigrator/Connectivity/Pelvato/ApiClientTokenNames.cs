/*
 * Names the refresh-token and device-id values; Cookies holds only the refresh-token name and
 * matches it case-insensitively, so "PELVATO_REFRESH_TOKEN" is also found.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Pelvato;

public static class ApiClientTokenNames
{
    public static string RefreshToken { get; } = "pelvato_refresh_token";
    public static string DeviceId { get; } = "pelvato_device_id";
    public static System.Collections.Immutable.ImmutableHashSet<string> Cookies { get; }

    static ApiClientTokenNames()
    {
        Cookies = new string[]
        {
            RefreshToken,
        }.ToImmutableHashSet(System.StringComparer.InvariantCultureIgnoreCase);
    }
}
