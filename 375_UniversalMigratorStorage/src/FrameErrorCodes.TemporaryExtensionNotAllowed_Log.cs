/*
 * Holds the log text that rejects files ending in '.tmp' or '.temp'.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string TemporaryExtensionNotAllowed_Log => @"Files cannot use the temporary extensions '.tmp' or '.temp'.";
}
