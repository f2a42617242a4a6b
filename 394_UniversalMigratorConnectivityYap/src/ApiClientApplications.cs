/*
 * Turns raw input into an application and shard pair, either from a GUID string or from the first
 * matching reference in a page's HTML.
 */
using System.Text.RegularExpressions;

namespace UniversalMigrator.Connectivity.Yapp;

public static partial class ApiClientApplications
{
    public static ApiClientApplication? FromId(string Input)
    {
        ApiClientApplication? ret = default;

        // Only valid GUIDs are accepted, and the Id is re-emitted in lowercase hyphenated form
        // whatever casing or braces the input had.
        if (Guid.TryParse(Input, out var guid))
        {
            ret = new ApiClientApplication
            {
                Id = $"{guid}"
            };
        }

        return ret;
    }

    /// <summary>
    /// Captures the host between a quoted "// and /preview/yapps/ as Key, and the following
    /// letters, digits, underscores and hyphens up to the closing quote as Value.
    /// </summary>
    [GeneratedRegex("\"\\/\\/(?<Key>([^\"]*))\\/preview\\/yapps\\/(?<Value>(\\w|-)*)\"", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace)]
    private static partial Regex GetShardRegex { get; }

    public static (Shard, ApiClientApplication)? FromHtml(string Input)
    {
        (Shard, ApiClientApplication)? ret = default;

        if (Input.Parse().AsKeyValues(GetShardRegex).GetValue().AsNullable().FirstOrDefault() is { } x)
        {
            var shard = new Shard
            {
                HostName = x.Key,
                Name = x.Key,
            };

            // When the captured id is not a GUID, the whole result is null even though a shard was
            // found.
            if (FromId(x.Value) is { } found)
            {
                ret = (shard, found);
            }
        }

        return ret;
    }
}
