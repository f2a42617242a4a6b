/*
 * Holds the log text reporting a missing required abbreviation.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingTextSnippet_Log => @"Missing required abbreviation.";
}
