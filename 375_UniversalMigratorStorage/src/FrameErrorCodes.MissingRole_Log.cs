/*
 * Holds the log text reporting a missing required role.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingRole_Log => @"Missing required role.";
}
