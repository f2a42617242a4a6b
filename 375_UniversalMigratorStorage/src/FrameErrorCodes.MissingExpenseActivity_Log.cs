/*
 * Holds the log text reporting missing expense recording for loss.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingExpenseActivity_Log => @"Missing required expenses recording for loss.";
}
