/*
 * Holds the log text for a display number repeated in a field.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string DuplicateDisplayNumber_Log => @"Display numbers should not be repeated in a duplicate field.";
}
