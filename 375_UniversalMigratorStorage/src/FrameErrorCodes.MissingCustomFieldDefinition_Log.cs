/*
 * Holds the log text reporting a missing required field definition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingCustomFieldDefinition_Log => @"Missing required field definition.";
}
