/*
 * Holds the log text exposed through ItemDeletedResult.DefaultLog.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string ItemDeleted_Log => @"Item deleted.";
}
