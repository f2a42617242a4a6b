using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    /// <summary>
    /// Message text that goes with MissingTaskEntry_Code.
    /// </summary>
    public static string MissingTaskEntry_Log => @"Missing required todo list.";
}
