/*
 * Holds the log text reporting a missing required calendar list.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingCalendarEntry_Log => @"Missing required calendar list.";
}
