/*
 * Holds the message that MissingParentException always passes to its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingParent_Log => @"Missing required parent.";
}
