/*
 * Missing-reference exception for an API client username, with a fixed message and code. The
 * optional Original_Id defaults to null and becomes the inherited Id.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public class MissingApiClientException : MissingReferenceException
{
    /// <inheritdoc cref="FrameErrorCodes.MissingApiClient_Code" />
    public static string DefaultCode => FrameErrorCodes.MissingApiClient_Code;

    /// <inheritdoc cref="FrameErrorCodes.MissingApiClient_Log" />
    public static string DefaultLog => FrameErrorCodes.MissingApiClient_Log;

    public MissingApiClientException(string Original_Id = null) : base(DefaultLog, DefaultCode, Original_Id)
    {
    }
}
