/*
 * Holds the log text reporting a missing required email.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingEmail_Log => @"Missing required email.";
}
