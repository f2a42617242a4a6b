/*
 * Missing-reference exception for an author. Its code text is identical to
 * MissingEditorException's code, so only the message or type tells the two apart.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public class MissingAuthorException : MissingReferenceException
{
    /// <inheritdoc cref="FrameErrorCodes.MissingAuthor_Code" />
    public static string DefaultCode => FrameErrorCodes.MissingAuthor_Code;

    /// <inheritdoc cref="FrameErrorCodes.MissingAuthor_Log" />
    public static string DefaultLog => FrameErrorCodes.MissingAuthor_Log;

    public MissingAuthorException(string Value = null) : base(DefaultLog, DefaultCode, Value)
    {
    }
}
