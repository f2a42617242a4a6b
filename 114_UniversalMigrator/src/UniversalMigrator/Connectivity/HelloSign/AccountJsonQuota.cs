using System.Text.Json;

namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>
/// Provides a JSON model representation for the API documented fields.
/// See <see href="https://developers.hellosign.com/api/reference/operation/accountInfo/"/>.
/// </summary>
public record AccountJsonQuota : JsonRecord
{
    /// <summary>
    /// The number of Signature Requests the API account has left. Note: This field is only relevant for "Embedded-ish" accounts, for others, it will return 0.
    /// </summary>
    public long? Api_Signature_Requests_Left
    {
        get;
        init;
    }

    /// <summary>
    /// The number of documents the API account has left. Note: This field is only relevant for "Embedded-ish" accounts, for others, it will return 0.
    /// </summary>
    public long? Documents_Left
    {
        get;
        init;
    }

    /// <summary>
    /// The number of templates the API account has left. Note: This field is only relevant for "Embedded-ish" accounts, for others, it will return 0.
    /// </summary>
    public long? Templates_Left
    {
        get;
        init;
    }

    /// <summary>
    /// The number of SMS phone number based signatures left on the account. Note: This field is only relevant for "Embedded-ish" accounts, for others, it will return 0.
    /// </summary>
    public long? Sms_Signatures_Left
    {
        get;
        init;
    }

    /// <summary>
    /// Only the signature-request quota appears in the debugger summary; the other three counts are
    /// left out of it. Each count is nullable, so a field absent from the response stays null
    /// rather than reading as zero.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base builder runs first so that shared record details come before the quota figure.
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(Api_Signature_Requests_Left);
    }
}
