/*
 * Holds the log text reporting a missing required preset field.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingCustomFieldPreset_Log => @"Missing required preset field.";
}
