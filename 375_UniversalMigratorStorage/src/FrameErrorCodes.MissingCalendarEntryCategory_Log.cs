/*
 * Holds the log text reporting a missing required calendar category.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingCalendarEntryCategory_Log => @"Missing required calendar category.";
}
