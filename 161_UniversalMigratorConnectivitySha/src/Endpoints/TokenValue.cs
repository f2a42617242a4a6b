namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;

/// <summary>
/// Fixed values sent in requests.
/// </summary>
internal static class TokenValue
{
    /// <summary>Quotes a string literal in a REST address.</summary>
    public const string Quote = "'";
    /// <summary>A quote inside such a literal.</summary>
    public const string QuoteEscaped = "''";
    /// <summary>Sent in <see cref="MessageHeaderKey.ContentLength"/> when no form digest comes back.</summary>
    public const string ContentLength = "0";
}
