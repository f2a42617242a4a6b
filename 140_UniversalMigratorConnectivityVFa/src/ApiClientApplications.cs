/*
 * Builds application records either from a raw id string or by scanning page HTML for an app_id
 * assignment to a run of digits.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace UniversalMigrator.Connectivity.VFairs;

public static partial class ApiClientApplications
{
    /// <summary>
    /// Any non-null string becomes the id, empty included, with no format check. Null gives null.
    /// </summary>
    public static global::UniversalMigrator.Connectivity.VFairs.ApiClientApplication? FromId(string? Input)
    {
        global::UniversalMigrator.Connectivity.VFairs.ApiClientApplication? ret = default;

        if (Input is not null)
        {
            var found = Input;

            ret = new global::UniversalMigrator.Connectivity.VFairs.ApiClientApplication()
            {
                Id = found,
            };
        }

        return ret;
    }

    /// <summary>
    /// Matching ignores case, and \s+ needs at least one whitespace character on each side of '='.
    /// So "App_ID = 42" matches, but "app_id=42" does not.
    /// </summary>
    [GeneratedRegex(@"app_id\s+=\s+(?<Value>\d+)", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace)]
    private static partial global::System.Text.RegularExpressions.Regex GetAppIdRegex { get; }

    /// <summary>
    /// Only the first match is used. The digits are kept as the original string, and only after
    /// they parse as a long. For "app_id = 1234", Id is "1234".
    /// </summary>
    public static global::UniversalMigrator.Connectivity.VFairs.ApiClientApplication? FromHtml(string? Input)
    {
        global::UniversalMigrator.Connectivity.VFairs.ApiClientApplication? ret = default;

        var found = Input.Parse().AsValues(GetAppIdRegex).GetValue().FirstOrDefault();
        if (found is not null)
        {
            var test = found.Parse().AsLong().TryGetValue();
            if (test.HasValue)
            {
                _ = test.GetValueOrDefault();
                ret = new global::UniversalMigrator.Connectivity.VFairs.ApiClientApplication()
                {
                    Id = found,
                };
            }
        }

        return ret;
    }
}
