/*
 * Regexes that recognise stored token entry names by a fixed prefix. One matches names that end in
 * refreshToken, and the other captures the word segment after the prefix as Value.
 */
using System.Text.RegularExpressions;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public static partial class ApiClientTokenNames
{
    [GeneratedRegex("^CognitoIdentityServiceProvider.*refreshToken$", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace)]
    public static partial Regex RefreshToken { get; }

    [GeneratedRegex("^CognitoIdentityServiceProvider\\.(?<Value>\\w+)\\..*$", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace)]
    public static partial Regex ClientId { get; }

}
