/*
 * Holds the log text reporting a missing required field.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingField_Log => @"Missing required field.";
}
