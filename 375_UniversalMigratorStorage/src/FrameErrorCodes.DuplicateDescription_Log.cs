/*
 * Holds the log text for a description repeated within one field.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string DuplicateDescription_Log => @"Descriptions should not be repeated in one field.";
}
