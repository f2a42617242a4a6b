/*
 * Holds the log text reporting a missing required calendar.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingCalendar_Log => @"Missing required calendar.";
}
