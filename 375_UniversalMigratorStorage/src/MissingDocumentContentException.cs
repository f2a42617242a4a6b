/*
 * Parameterless exception for missing document content. The message and code always come from the
 * DefaultLog and DefaultCode pair defined here.
 */
namespace UniversalMigrator.Storage;

public class MissingDocumentContentException : FrameException
{
    /// <inheritdoc cref="FrameErrorCodes.MissingDocumentContent_Code" />
    public static string DefaultCode => FrameErrorCodes.MissingDocumentContent_Code;

    /// <inheritdoc cref="FrameErrorCodes.MissingDocumentContent_Log" />
    public static string DefaultLog => FrameErrorCodes.MissingDocumentContent_Log;

    public MissingDocumentContentException() : base(DefaultLog, DefaultCode)
    {
    }
}
