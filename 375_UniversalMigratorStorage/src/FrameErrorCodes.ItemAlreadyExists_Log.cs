/*
 * Holds the log text reporting that an item already exists.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string ItemAlreadyExists_Log => @"Item already exists.";
}
