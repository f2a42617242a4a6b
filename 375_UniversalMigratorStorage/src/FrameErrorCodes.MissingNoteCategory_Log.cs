/*
 * Holds the log text reporting a missing required remark category.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingNoteCategory_Log => @"Missing required remark category.";
}
