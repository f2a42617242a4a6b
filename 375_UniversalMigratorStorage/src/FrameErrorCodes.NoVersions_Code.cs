/*
 * Holds the code that NoVersionsException always passes to its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string NoVersions_Code => @"MyQtDretYiltStErSongSoapTitbyang";
}
