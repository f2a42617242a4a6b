/*
 * Holds the log text that rejects files using any of five listed executable extensions.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string ExecutableExtensionNotAllowed_Log => @"Files cannot use the executable extensions '.exe', '.sh', '.bat', '.cmd', or '.com'.";
}
