/*
 * Holds the log text reporting a missing required communication.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingCommunication_Log => @"Missing required communication.";
}
