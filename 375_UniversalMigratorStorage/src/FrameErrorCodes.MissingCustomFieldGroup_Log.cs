/*
 * Holds the log text reporting a missing required field group.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingCustomFieldGroup_Log => @"Missing required field group.";
}
