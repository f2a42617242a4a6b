/*
 * Holds the log text reporting a missing required practice area.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingPracticeArea_Log => @"Missing required practice area.";
}
