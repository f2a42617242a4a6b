/*
 * Reads the Sforce-Limit-Info response header and turns its api-usage figures into a RateLimit
 * record. Parse always returns a record, and leaves both counts null when no header value is found
 * or it does not match. TryParse wraps Parse and returns null unless both counts are positive. The
 * debugger display shows the pair as "Current/Limit".
 */
using System.Text.RegularExpressions;

namespace UniversalMigrator.Connectivity.SalesForceBase.Headers;

public record RateLimit : DisplayRecord
{
    public int? Current { get; init; }
    public int? Limit { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add($"{Current}/{Limit}");
}

public static partial class RateLimitParser
{
    public const string Header_Limit = "Sforce-Limit-Info";

    /// <summary>
    /// For "api-usage=25/15000", Value1 captures 25 as Current and Value2 captures 15000 as Limit.
    /// </summary>
    [GeneratedRegex(@"api-usage=(?<Value1>\d+)\/(?<Value2>\d+)")]
    private static partial Regex GetValueRegex { get; }

    public static RateLimit? TryParse(HttpResponseMessage This)
    {
        RateLimit? Result = null;
        var Tmp = Parse(This);
        // A zero count is rejected too, so "api-usage=0/15000" gives null.
        if (Tmp.Current is int Current && Tmp.Limit is int Limit
            && Current > 0 && Limit > 0)
        {
            Result = Tmp;
        }
        return Result;
    }

    public static RateLimit Parse(HttpResponseMessage This)
    {
        int? Current     = default;
        int? Limit = default;
        if (This?.Headers?.TryGetValue(Header_Limit) is string Tmp)
        {
            // Only the first match is used.
            var Match = Tmp.Parse().AsRegexMatches(GetValueRegex).GetValue().FirstOrDefault();
            // Both numbers must convert to int, or neither count is set.
            if (Match?.Groups["Value1"]?.Value is string Value1 && Match?.Groups["Value2"]?.Value is string Value2
                && Value1.Parse().AsInt().TryGetValue() is int Value11 && Value2.Parse().AsInt().TryGetValue() is int Value22)
            {
                Current = Value11;
                Limit = Value22;
            }
        }

        return new()
        {
            Limit = Limit,
            Current = Current,
        };
    }
}
