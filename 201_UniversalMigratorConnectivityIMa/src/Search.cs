/*
 * Holds shared search inputs: the alphanumeric characters enumerated by default, a "*" wildcard,
 * and the special characters space, hyphen and underscore.
 */
using System.Net.Http;
namespace UniversalMigrator.Connectivity.IManageWork;

public static partial class Search
{
    public static ConcurrentSearchEnumerable<string> AllowedCharacters { get; }

    static Search()
    {
        AllowedCharacters = ConcurrentSearchEnumerables.FromString([ConcurrentSearchEnumerables.AlphaNumericCharacters]);
    }

    public static string WildCard { get; } = "*";

    public static string AllowedSpecialCharacters { get; } = " -_";
}
