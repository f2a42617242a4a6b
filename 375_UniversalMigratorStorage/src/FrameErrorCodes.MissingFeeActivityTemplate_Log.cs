/*
 * Holds the log text reporting a missing operational template model.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingFeeActivityTemplate_Log => @"Missing operational template model.";
}
