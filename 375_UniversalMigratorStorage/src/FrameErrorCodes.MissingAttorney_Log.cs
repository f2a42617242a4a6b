/*
 * Holds the default message that MissingAttorneyException passes to its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingAttorney_Log => @"Missing required attorney.";
}
