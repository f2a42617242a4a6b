/*
 * Cookie names, each equal to its own property name, plus a case-insensitive set of all three for
 * matching.
 */
namespace UniversalMigrator.Connectivity.Sharepoint;

public static class ApiClientTokenNames
{
    public static string FedAuth { get; } = nameof(FedAuth);
    public static string MSFPC { get; } = nameof(MSFPC);

    public static string Rtfa { get; } = nameof(Rtfa);

    public static ImmutableHashSet<string> Cookies { get; } = ImmutableHashSet.ToImmutableHashSet([FedAuth, MSFPC, Rtfa], StringComparer.InvariantCultureIgnoreCase);
}
