/*
 * Maps a legacy one-letter record code to a RecordType, with any unrecognised code becoming
 * Unknown.
 */
namespace UniversalMigrator.Extract.ObleLin.Legacy;

using static TD.Generic.Framework.Ap;
using static Q;

internal static class RecordTypes
{
    /// <summary>
    /// Matching is exact and case-sensitive, so "m" or a null input returns Unknown.
    /// </summary>
    public static Legacy.RecordType Parse(string Input) =>
        Input switch
        {
            "M" => RecordType.Matter,
            "C" => RecordType.Contact,
            _ => RecordType.Unknown,
        };
}
