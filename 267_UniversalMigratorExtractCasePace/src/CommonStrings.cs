namespace UniversalMigrator.Extract.CasePacer.Agents;

/// <summary>
/// The marks that tell an e-mail address ("@") and a web address (a URL scheme) apart in free text.
/// </summary>
internal static class CommonStrings
{
    public const String At = "@";
    public const String ProtocolHttp = "http://";
    public const String ProtocolHttps = "https://";
    public const String ProtocalFtp = "ftp://";
    public const String ProtocolNews = "news:";
    public const String ProtocalNntp = "nntp://";
    public const String ProtocolGopher = "gopher://";
}
