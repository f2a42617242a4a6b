/*
 * Holds the default message that MissingActivityException passes to its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingActivity_Log => @"Missing required activity.";
}
