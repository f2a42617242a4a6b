/*
 * Parameterless exception raised when a file has no versions. It always uses DefaultLog and
 * DefaultCode.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public class NoVersionsException : FrameException
{
    /// <inheritdoc cref="FrameErrorCodes.NoVersions_Code" />
    public static string DefaultCode => FrameErrorCodes.NoVersions_Code;

    /// <inheritdoc cref="FrameErrorCodes.NoVersions_Log" />
    public static string DefaultLog => FrameErrorCodes.NoVersions_Log;

    public NoVersionsException() : base(DefaultLog, DefaultCode)
    {
    }
}
