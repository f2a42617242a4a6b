/*
 * Holds the log text reporting a missing required client.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingClient_Log => @"Missing required client.";
}
