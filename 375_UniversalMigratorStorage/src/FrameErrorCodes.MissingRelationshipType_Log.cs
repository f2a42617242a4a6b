/*
 * Holds the log text reporting a missing required relationship type.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingRelationshipType_Log => @"Missing required relationship type.";
}
