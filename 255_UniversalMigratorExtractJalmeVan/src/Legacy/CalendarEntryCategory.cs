using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

/// <summary>
/// A calendar entry category.
/// </summary>
internal record CalendarEntryCategory : LegacyBase<long>
{
    /// <summary>
    /// Whether it is a high priority entry.
    /// </summary>
    public required Nullable<long> IsHighPriority { get; init; }

    /// <summary>
    /// The category of the entry.
    /// </summary>
    public required string Subject { get; init; }

    /// <summary>
    /// Adds the subject to the debugger text that the base type builds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }

    /// <summary>
    /// Maps one row to a category. A null "priorytet" leaves IsHighPriority null rather than zero,
    /// so a missing value stays distinguishable from a stored zero.
    /// </summary>
    private static CalendarEntryCategory Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong("id"),
            Subject = Context.TryParseString("predmet"),
            IsHighPriority = Context.TryParseLong("priorytet"),
            Raw_Content = Context.TryParseAllValues()
        };
    }

    /// <summary>
    /// Lists all calendar entry categories.
    /// </summary>
    /// <param name="ConnectionString">The connection string to use.</param>
    /// <param name="ConnectionType">The type of the connection to use.</param>
    /// <param name="Token">A cancellation token to cancel the operation.</param>
    /// <returns>An asynchronous sequence of calendar entry category objects.</returns>
    public static IAsyncEnumerable<CalendarEntryCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Reads every column of the table; the parser picks out the columns it needs by name, and
        // Raw_Content keeps all the rest.
        return LegacyParser.ListAsync<CalendarEntryCategory>(ConnectionString, ConnectionType, Parser, "SELECT * FROM RcpSpravaZalozek", Token);
    }

    public override string ToString()
    {
        StringBuilder Sb = new StringBuilder();
        Sb.Append("CalendarEntryCategory { ");
        if (PrintMembers(Sb))
        {
            Sb.Append(' ');
        }
        Sb.Append('}');
        return Sb.ToString();
    }

    /// <summary>
    /// Extends the record output of the base type. It always returns true, so ToString always adds
    /// a space before the closing brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("IsHighPriority = ");
        builder.Append(IsHighPriority);
        builder.Append(", Subject = ");
        builder.Append((object?)Subject);
        return true;
    }
}
