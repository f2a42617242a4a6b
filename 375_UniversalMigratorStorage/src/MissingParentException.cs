/*
 * Value exception for a missing parent. It has no parameters and always uses DefaultLog and
 * DefaultCode.
 */
namespace UniversalMigrator.Storage;

public class MissingParentException : FrameValueException
{
    /// <inheritdoc cref="FrameErrorCodes.MissingParent_Code" />
    public static string DefaultCode => FrameErrorCodes.MissingParent_Code;

    /// <inheritdoc cref="FrameErrorCodes.MissingParent_Log" />
    public static string DefaultLog => FrameErrorCodes.MissingParent_Log;

    public MissingParentException() : base(DefaultLog, DefaultCode)
    {
    }
}
