/*
 * Holds the log text reporting an invalid type.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string InvalidType_Log => @"Invalid type.";
}
