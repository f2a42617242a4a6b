using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;

using System.Collections.Immutable;


namespace UniversalMigrator.Extract.LorraVex.Legacy;

/// <summary>
///     <para>Custom field values</para>
/// </summary>
internal static class CustomFieldValues {
    /// <summary>
    ///     <para>Reads every column that is not excluded as a custom field value.</para>
    /// </summary>
    public static ImmutableDictionary<string, string> Parse(DataReaderParserContext Context, ImmutableHashSet<string> ExcludedColumns) {
        Dictionary<string, string> bag = new(StringComparer.InvariantCultureIgnoreCase);

        // Except compares names with the set's own comparer and drops duplicates.
        foreach (var columnName in Context.ColumnNames.Except(ExcludedColumns))
            bag[columnName] = Context.TryParseString(columnName, true);

        // Keys are unique regardless of case, so two columns differing only in case keep the last
        // value read.
        return bag.ToImmutableDictionary(StringComparer.InvariantCultureIgnoreCase);
    }
}
