/*
 * Missing-reference exception for an attorney, with a fixed message and code. The optional Value
 * defaults to null and is stored as the inherited Id.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public class MissingAttorneyException : MissingReferenceException
{
    /// <inheritdoc cref="FrameErrorCodes.MissingAttorney_Code" />
    public static string DefaultCode => FrameErrorCodes.MissingAttorney_Code;

    /// <inheritdoc cref="FrameErrorCodes.MissingAttorney_Log" />
    public static string DefaultLog => FrameErrorCodes.MissingAttorney_Log;

    public MissingAttorneyException(string Value = null) : base(DefaultLog, DefaultCode, Value)
    {
    }
}
