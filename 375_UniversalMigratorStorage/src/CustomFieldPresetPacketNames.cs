/*
 * Builds placeholder preset names from a numeric index, returned as a dictionary keyed by index, a
 * list ordered by key, or a set that ignores case.
 */
namespace UniversalMigrator.Storage;

public static class CustomFieldPresetPacketNames
{
    /// <summary>
    /// Adds one to the index, so index 1, and therefore TemporaryItem1, yields TemporaryName2.
    /// </summary>
    public static string TemporaryItem(long Index) => $"TemporaryName{Index + 1}";
    public static string TemporaryItem1 { get; } = TemporaryItem(1);
    public static string TemporaryItem2 { get; } = TemporaryItem(2);

    /// <summary>
    /// Covers indices from FromCount up to but not including Till. The defaults give TemporaryName1
    /// and TemporaryName2, and a FromCount of Till or more gives an empty result.
    /// </summary>
    public static Dictionary<long, string> TemporaryDictionary(long FromCount = 0, long Till = 2)
    {
        Dictionary<long, string> result = [];
        
        for (var i = FromCount; i < Till; i ++)
            result[i] = TemporaryItem(i);

        return result;
    }


    public static HashSet<string> TemporaryHashSet(long FromCount = 0, long Till = 2) =>
        new(TemporaryList(FromCount, Till), StringComparer.InvariantCultureIgnoreCase);

    public static List<string> TemporaryList(long FromCount = 0, long Till = 2) =>
        [.. TemporaryDictionary(FromCount, Till).OrderBy(x => x.Key).Select(x => x.Value)];
}
