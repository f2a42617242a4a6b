/*
 * Exception for a display number that fails validation. The message comes from the caller and the
 * code is always DefaultCode. DefaultLog lets callers pass the stock message.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public class InvalidDisplayNumberException : FrameException
{
    /// <inheritdoc cref="FrameErrorCodes.InvalidDisplayNumber_Code" />
    public static string DefaultCode => FrameErrorCodes.InvalidDisplayNumber_Code;

    /// <inheritdoc cref="FrameErrorCodes.InvalidDisplayNumber_Log" />
    public static string DefaultLog => FrameErrorCodes.InvalidDisplayNumber_Log;

	public InvalidDisplayNumberException(string Message) : base(Message, DefaultCode)
    {
    }
}
