/*
 * Holds the log text reporting a missing required rate class.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingRateClass_Log => @"Missing required rate class.";
}
