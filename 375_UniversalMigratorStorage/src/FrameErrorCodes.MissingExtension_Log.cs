/*
 * Holds the log text reporting a missing required extended file type.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingExtension_Log => @"Missing required extended file type.";
}
