/*
 * Builds AuthResponseJson records from three sources: a JSON reply, a bare access token, or an
 * HTML page that carries the token in a script assignment. The HTML path reduces to the bare-token
 * path.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

namespace UniversalMigrator.Connectivity.NetDocuments;

public static partial class AuthResponseJsons
{
    public static AuthResponseJson? Deserialize(string Input, DateTimeOffset Now)
    {
        AuthResponseJson? ret = ConfiguredJsonSerializers.Default.Deserialize<AuthResponseJson>(Input);
        if (ret is not null)
        {
            if (ret.Expires_In is string txt)
            {
                // A numeric Expires_In becomes an absolute time against the caller's Now: Now
                // 10:00:00 with "3600" gives Expires_At 11:00:00. A non-numeric value leaves
                // Expires_At as it was deserialized.
                if (txt.Parse().AsLong().TryGetValue() is long seconds)
                {
                    ret = ret with
                    {
                        Expires_At = Now.AddSeconds(seconds)
                    };
                }
            }
        }
        return ret;
    }

    public static AuthResponseJson? FromAccessToken(string AccessToken, DateTimeOffset Now)
    {
        AuthResponseJson? ret = null;
        if (AccessToken.IsNotBlank())
        {
            // No lifetime is known for a bare token, so it gets the latest possible expiry.
            ret = new AuthResponseJson
            {
                Access_Token = AccessToken,
                Expires_At = DateTimeOffset.MaxValue
            };
        }
        return ret;
    }

    public static AuthResponseJson? FromHtml(string Html, DateTimeOffset Now)
    {
        AuthResponseJson? ret = null;
        if (ParseAccessToken(Html) is string token)
        {
            ret = FromAccessToken(token, Now);
        }
        return ret;
    }
    /// <summary>
    /// Pattern whitespace is ignored and case does not matter, so var rat = "abc"; matches with any
    /// spacing. It captures abc lazily, up to the first quote that is followed by a semicolon.
    /// </summary>
    [SuppressMessage("Style","IDE1006")]
    [GeneratedRegex(@"var \s* rat \s* = \s* ""(?<Value>.*?)"" \s*;", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace)]
    private static partial Regex CodeRegex { get; }
    public static string? ParseAccessToken(string Html)
    {
        string? ret = null;
        // Only the first match counts; a match with no value or a blank value yields null.
        string? value = Html.Parse().AsValues(CodeRegex).GetValue().FirstOrDefault();
        if (value != null && value.IsNotBlank())
        {
            ret = value;
        }
        return ret;
    }
}
