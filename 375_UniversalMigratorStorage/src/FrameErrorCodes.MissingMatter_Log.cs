/*
 * Holds the log text reporting a missing required case.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingMatter_Log => @"Missing required case.";
}
