/*
 * Holds the log text reporting a missing specific duties template model.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingTimeActivityTemplate_Log => @"Missing specific duties template model.";
}
