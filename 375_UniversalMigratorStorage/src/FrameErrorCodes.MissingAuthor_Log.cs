/*
 * Holds the default message that MissingAuthorException passes to its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingAuthor_Log => @"Missing required author.";
}
