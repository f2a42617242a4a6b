/*
 * Defines the exception for an account that has no contact, giving it a fixed error code and a
 * matching log text.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Seltalio.Agents;

public class AccountMissingContactException : FrameException
{
    public static new string DefaultCode => Constants.ExceptionCode_1400_Account_Missing_Contact;
    public static string DefaultLog => Constants.ExceptionLog_1400_Account_Missing_Contact;

    /// <summary>
    /// The optional value goes to the base together with the fixed default code.
    /// </summary>
    public AccountMissingContactException(string? Value = null)
        : base(Value, DefaultCode) { }
}
