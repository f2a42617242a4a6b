using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

/// <summary>
/// A calendar holiday entry.
/// </summary>
internal record CalendarEntryHoliday : LegacyBase<long>
{
    /// <summary>
    /// The date at which the holiday occurs.
    /// </summary>
    public required Nullable<DateOnly> Date_From { get; init; }

    /// <summary>
    /// The subject of the holiday.
    /// </summary>
    public required string Subject { get; init; }

    /// <summary>
    /// Shows both the subject and the date in the debugger text, because holidays with the same
    /// name can occur on different dates.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject)
            .Data.Add(Date_From);
    }

    /// <summary>
    /// Maps one holiday row. The holiday is kept as the date in "DatumOd" only, with no end date or
    /// time.
    /// </summary>
    private static CalendarEntryHoliday Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseLong("rec_id"),
            Subject = Context.TryParseString("Nazev"),
            Date_From = Context.TryParseCustomDate("DatumOd"),
            Raw_Content = Context.TryParseAllValues()
        };
    }

    /// <summary>
    /// Lists all holidays.
    /// </summary>
    /// <param name="ConnectionString">The connection string to use.</param>
    /// <param name="ConnectionType">The type of the connection to use.</param>
    /// <param name="Token">A cancellation token to cancel the operation.</param>
    /// <returns>An asynchronous sequence of calendar entry holiday objects.</returns>
    public static IAsyncEnumerable<CalendarEntryHoliday> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        String Query = "SELECT * FROM RcpSystemySvatky";
        // Rows whose Id is the default value are dropped, so a row with a null or missing "rec_id"
        // never reaches callers.
        return LegacyParser
            .ListAsync(ConnectionString, ConnectionType, Parser, Query, Token)
            .WhereIdIsNotDefaultAsync();
    }

    public override string ToString()
    {
        StringBuilder Sb = new StringBuilder();
        Sb.Append("CalendarEntryHoliday { ");
        if (PrintMembers(Sb))
        {
            Sb.Append(' ');
        }
        Sb.Append('}');
        return Sb.ToString();
    }

    /// <summary>
    /// Always returns true, so ToString ends with " }" after the members.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Date_From = ");
        builder.Append(Date_From);
        builder.Append(", Subject = ");
        builder.Append((object?)Subject);
        return true;
    }
}
