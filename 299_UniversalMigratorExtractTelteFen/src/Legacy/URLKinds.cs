/*
 * Maps a kind string to URLKind by exact, case-sensitive match; null or any other text gives
 * Unknown.
 */
#nullable enable
namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal class URLKinds
{
    public static URLKind Parse(System.String? Input)
    {
        return Input switch
        {
            PooledStrings.Email => URLKind.Email,
            PooledStrings.URL => URLKind.Website,
            _ => URLKind.Unknown,
        };
    }
}
