/*
 * Holds the log text reporting a missing required contact.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingContact_Log => @"Missing required contact.";
}
