/*
 * Holds the log text reporting a missing required display number.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingDisplayNumber_Log => @"Missing required display number.";
}
