/*
 * Maps legacy client type codes 1 to 3 to ClientType; null or any other code gives Unknown.
 */
namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal static class ClientTypes
{
    public static ClientType Parse(long? Input) => Input switch
    {
        1 => ClientType.Person,
        2 => ClientType.Corporation,
        3 => ClientType.Bank,
        _ => ClientType.Unknown,
    };
}
