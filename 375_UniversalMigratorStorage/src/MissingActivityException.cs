/*
 * Missing-reference exception for an activity, with a fixed message and code. The optional Value
 * defaults to null and is stored as the inherited Id.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public class MissingActivityException : MissingReferenceException
{
    /// <inheritdoc cref="FrameErrorCodes.MissingActivity_Code" />
    public static string DefaultCode => FrameErrorCodes.MissingActivity_Code;

    /// <inheritdoc cref="FrameErrorCodes.MissingActivity_Log" />
    public static string DefaultLog => FrameErrorCodes.MissingActivity_Log;

    public MissingActivityException(string Value = null) : base(DefaultLog, DefaultCode, Value)
    {
    }
}
