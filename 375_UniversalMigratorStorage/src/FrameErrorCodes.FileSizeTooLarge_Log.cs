/*
 * Holds the log text reporting that a file is too large.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string FileSizeTooLarge_Log => @"File size too large.";
}
