/*
 * Holds the log text reporting a missing expenses template model.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingExpenseActivityTemplate_Log => @"Missing expenses template model.";
}
