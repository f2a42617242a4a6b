/*
 * Reads typed values from any IResponseJson and treats a null response as empty.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeanLaw;

public static class ResponseJsonExtensions
{
    /// <summary>
    /// An empty array yields default(TJson), for example null for a class.
    /// </summary>
    public static TJson? FirstOrDefault<TJson>(this IResponseJson This) =>
        ToImmutableArray<TJson>(This).FirstOrDefault();

    public static ImmutableArray<TJson> ToImmutableArray<TJson>(this IResponseJson This)
    {
        if (This is null)
            return [];

        return This.GetValues<TJson>();
    }
}
