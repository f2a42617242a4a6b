/*
 * Holds the log text reporting a missing required file.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingFile_Log => @"Missing required file.";
}
