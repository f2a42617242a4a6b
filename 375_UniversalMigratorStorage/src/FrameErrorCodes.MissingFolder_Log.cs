/*
 * Holds the log text reporting a missing required folder.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingFolder_Log => @"Missing required folder.";
}
