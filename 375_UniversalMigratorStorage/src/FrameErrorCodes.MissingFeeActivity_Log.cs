/*
 * Holds the log text reporting a missing required operational record.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingFeeActivity_Log => @"Missing required operational record.";
}
