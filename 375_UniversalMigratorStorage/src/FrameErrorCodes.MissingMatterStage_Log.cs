/*
 * Holds the log text reporting missing required case progress.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingMatterStage_Log => @"Missing required case progress.";
}
