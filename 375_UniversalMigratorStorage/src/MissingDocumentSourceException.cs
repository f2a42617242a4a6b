/*
 * Parameterless exception for a missing document source. The message and code always come from the
 * DefaultLog and DefaultCode pair defined here.
 */
namespace UniversalMigrator.Storage;

public class MissingDocumentSourceException : FrameException
{
    /// <inheritdoc cref="FrameErrorCodes.MissingDocumentSource_Code" />
    public static string DefaultCode => FrameErrorCodes.MissingDocumentSource_Code;

    /// <inheritdoc cref="FrameErrorCodes.MissingDocumentSource_Log" />
    public static string DefaultLog => FrameErrorCodes.MissingDocumentSource_Log;

    public MissingDocumentSourceException() : base(DefaultLog, DefaultCode)
    {
    }
}
