/*
 * Holds the log text reporting that results could not be identified.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string UnparsableResultId_Log => @"Unable to identify results.";
}
