/*
 * Builds application requests with a fresh GUID key on each call. KnownSecret pairs that key with
 * the fixed ConstantSecret value, and RandomSecret pairs it with a second fresh GUID. Name and
 * RedirectUri are left unset.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public static class ApplicationRequests
{
    public static ApplicationRequest KnownSecret()
    => new ApplicationRequest
    {
        Key = $"{Guid.NewGuid()}",
        Secret = ConstantSecret,
    };

    public static ApplicationRequest RandomSecret()
    => new ApplicationRequest
    {
        Key = $"{Guid.NewGuid()}",
        Secret = $"{Guid.NewGuid()}",
    };

    public static string ConstantSecret { get; } = "Tb3zPcZ4YAKRu+N9mNfcF6YalzjUcQdnZww+JHsk5CqR2dmhzkMFuEw3SY7nw+bf0u7z3IHA25iCAlvDv6F58k==";
}
