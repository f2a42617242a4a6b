/*
 * Maps rows of WV_CALENDARCAT into CalendarEntryCategory records. ListAsync passes
 * LegacyParser.ListAsync a query for every column and the private Parser, which reads the id,
 * reference code and subject by column name. ToString and PrintMembers give the standard record
 * text, with base members first.
 */
using System.Text;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Winvantage.Legacy;

internal record CalendarEntryCategory : LegacyRecord<long>
{
    /// <summary>
    /// Unlike Subject, this property has a setter, so it can change after construction. Because it
    /// takes part in record equality, changing it also changes Equals and GetHashCode results.
    /// </summary>
    public required string? ReferenceCode { get; set; }

    public required string? Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject);

    protected override Type EqualityContract => typeof(CalendarEntryCategory);

    private static CalendarEntryCategory Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong("CALENDAR_CATEGORY_ID"),
        ReferenceCode = Context.TryParseString("REF_CODE", true),
        Subject = Context.TryParseString("SUBJECT", true)
    };

    public static IAsyncEnumerable<CalendarEntryCategory> ListAsync(string ConnectionString, Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var query = """
SELECT WV_CALENDARCAT.* FROM WV_CALENDARCAT
""";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }

    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.Append(nameof(CalendarEntryCategory));
        builder.Append(" {");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma is added only when the base wrote members. The true returned below makes
        // ToString add the space before '}'.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($"{nameof(ReferenceCode)} = ");
        builder.Append(ReferenceCode);
        builder.Append($", {nameof(Subject)} = ");
        builder.Append(Subject);

        return true;
    }
}
