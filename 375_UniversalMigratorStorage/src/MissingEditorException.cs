/*
 * Value exception for a missing editor. It has no parameters and always uses DefaultLog and
 * DefaultCode.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public class MissingEditorException : FrameValueException
{
    /// <inheritdoc cref="FrameErrorCodes.MissingEditor_Code" />
    public static string DefaultCode => FrameErrorCodes.MissingEditor_Code;

    /// <inheritdoc cref="FrameErrorCodes.MissingEditor_Log" />
    public static string DefaultLog => FrameErrorCodes.MissingEditor_Log;

    public MissingEditorException() : base(DefaultLog, DefaultCode)
    {
    }
}
