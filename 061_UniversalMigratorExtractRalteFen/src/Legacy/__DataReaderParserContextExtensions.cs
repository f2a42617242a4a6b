using System.Collections.Immutable;
using System.Data.Common;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

/// <summary>
/// Provides extension methods for <see cref="DataReaderParserContext"/> for parsing RalteFen-specific columns.
/// </summary>
internal static class __DataReaderParserContextExtensions
{
    /// <summary>
    /// Parses the updated_at column from the data reader.
    /// </summary>
    /// <param name="This">The data reader parser context.</param>
    /// <param name="Name">The name of the column. Defaults to "changeddate".</param>
    /// <returns>The updated at date/time, or <see langword="null"/> if not found or null in database.</returns>
    public static DateTime? UpdatedAt(this DataReaderParserContext This, string Name = "changeddate") => This.TryParseDateTime(Name).OldIsNull();

    /// <summary>
    /// Parses the updated by id column from the data reader.
    /// </summary>
    /// <param name="This">The data reader parser context.</param>
    /// <param name="ColumnName">The name of the column to parse the updated by id from.</param>
    /// <returns>The updated by id, or <see langword="null"/> if not found or null in database.</returns>
    public static string? UpdatedById(this DataReaderParserContext This, string ColumnName = "changedbyid") => This.TryParseString(ColumnName, true);

    /// <summary>
    /// Parses the updated by username column from the data reader.
    /// </summary>
    /// <param name="This">The data reader parser context.</param>
    /// <param name="Name">The name of the column to parse the updated by username from.</param>
    /// <returns>The updated by username, or <see langword="null"/> if not found or null in database.</returns>
    public static string? UpdatedByUserName(this DataReaderParserContext This, string Name = "changedby") => This.TryParseString(Name, true);

    /// <summary>
    /// The column's text, for the records that name the column <paramref name="name"/> and the trim
    /// switch <paramref name="trim"/>; read as the shared parser reads it.
    /// </summary>
    public static string? TryParseString(this DataReaderParserContext This, string name, bool trim) => IDataReaderParserContextExtensionsSafe.TryParseString(This, name, trim);

    /// <summary>
    /// The column's Y/N flag, for the records that name the column <paramref name="Name"/>.
    /// </summary>
    public static bool TryParseBoolYN(this DataReaderParserContext This, string Name) => IDataReaderParserContextExtensionsSafe.TryParseBoolYN(This, Name);

    /// <summary>
    /// The column's date and time, for the records that name the column <paramref name="Name"/>.
    /// </summary>
    public static DateTime TryParseDateTime(this DataReaderParserContext This, string Name) => IDataReaderParserContextExtensionsSafe.TryParseDateTime(This, Name);

    /// <summary>
    /// Parses a column from the data reader as a pipe-separated string and returns distinct non-empty values.
    /// </summary>
    /// <param name="This">The data reader parser context.</param>
    /// <param name="Column">The name of the column to parse.</param>
    /// <returns>A distinct immutable collection of non-empty trimmed strings.</returns>
    public static ImmutableHashSet<string> TryParsePipe(this DataReaderParserContext This, string Column)
    {
        // The split drops empty pieces, WhereIsNotBlank removes pieces that are only whitespace,
        // and the set ignores case in the invariant culture. So "A|a| |B" yields two entries. A
        // null or empty column gives an empty set rather than null.
        return This.TryParseString(Column, true).SplitPipe(StringSplitOptions.RemoveEmptyEntries)
            .WhereIsNotBlank()
            .Distinct()
            .ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
    }
}
