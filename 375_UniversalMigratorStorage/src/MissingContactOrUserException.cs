/*
 * Value exception for a missing contact or user, with a fixed message and code. It derives from
 * FrameValueException, not MissingReferenceException, so it exposes no Id.
 */
namespace UniversalMigrator.Storage;

public class MissingContactOrUserException : FrameValueException
{
    /// <inheritdoc cref="FrameErrorCodes.MissingContactOrUser_Code" />
    public static string DefaultCode => FrameErrorCodes.MissingContactOrUser_Code;

    /// <inheritdoc cref="FrameErrorCodes.MissingContactOrUser_Log" />
    public static string DefaultLog => FrameErrorCodes.MissingContactOrUser_Log;

    public MissingContactOrUserException(string Original_Id = null) : base(DefaultLog, DefaultCode)
    {
    }
}
