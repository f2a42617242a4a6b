/*
 * Holds the log text for an email repeated in a field.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string DuplicateEmail_Log => @"Email should not be repeated in a duplicate field.";
}
