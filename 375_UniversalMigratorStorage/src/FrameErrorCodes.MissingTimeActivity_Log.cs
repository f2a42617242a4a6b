/*
 * Holds the log text reporting missing duty recording for services.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingTimeActivity_Log => @"Missing specific duties recording for services.";
}
