/*
 * Maps rows of the WV_CALENDARENT table into immutable CalendarEntry records. ListAsync passes a
 * query that selects every column, together with the private Parser, to LegacyParser.ListAsync.
 * Parser reads one row's columns by name from the context and works out the end time as the start
 * time plus a number of hours. ToString and PrintMembers replace the record's default text form:
 * base members come first, then each property in a fixed order.
 */
using System.Text;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Winvantage.Legacy;

/// <summary>
/// Id comes from the LegacyRecord&lt;long&gt; base. Every property here is required, so an object
/// initializer must set each one, as Parser does.
/// </summary>
internal record CalendarEntry : LegacyRecord<long>
{
    public required DateTime? Date_From { get; init; }

    /// <summary>
    /// Has no column of its own. Parser computes it from Date_From and an hour count, and it is
    /// null whenever Date_From is null.
    /// </summary>
    public required DateTime? Date_Till { get; init; }

    public required string? Matter_Id { get; init; }

    public required string? Client_Id { get; init; }

    public required string? CalendarEntryCategory_ReferenceCode { get; init; }

    public required string? Subject { get; init; }

    public required string? Description { get; init; }

    /// <summary>
    /// This is the only non-nullable value among these properties, so a missing value cannot be
    /// represented as null here the way it can for the dates and strings.
    /// </summary>
    public required long Importance { get; init; }

    public required DateTime? DateCompleted { get; init; }

    public required DateTime? Created_At { get; init; }

    public required string? Location { get; init; }

    public required string? Related_User_01 { get; init; }

    public required string? Related_User_02 { get; init; }

    public required string? Related_User_03 { get; init; }

    public required string? Related_User_04 { get; init; }

    public required string? Related_User_05 { get; init; }

    public required string? Related_User_06 { get; init; }

    public required string? Related_User_07 { get; init; }

    public required string? Related_User_08 { get; init; }

    public required string? Related_User_09 { get; init; }

    public required string? Related_User_10 { get; init; }

    public required string? Related_User_11 { get; init; }

    public required string? Related_User_12 { get; init; }

    public required string? Related_User_13 { get; init; }

    /// <summary>
    /// Adds Subject to the data the base builder collects, so the debugger view shows it next to
    /// whatever the base adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject);

    /// <summary>
    /// Because this is typeof(CalendarEntry), two records compare equal only when both have this
    /// exact runtime type as well as equal members.
    /// </summary>
    protected override Type EqualityContract => typeof(CalendarEntry);

    private static CalendarEntry Parser(DataReaderParserContext Context)
    {
        var id = Context.TryParseLong("CALENDAR_ENT_ID");
        var dateFrom = Context.TryParseDateTime("DATE_DATEFROM", "TIME_DATEFROM").OldIsNull();
        var timeFrom = Context.TryParseLong("TIME_DATEFROM2");
        // The lifted + on DateTime? keeps null, so with no start Date_Till is also null. Otherwise
        // TIME_DATEFROM2 counts whole hours: a start of 09:00 with 2 gives 11:00, and 0 gives an
        // end equal to the start. A sum past DateTime.MaxValue throws ArgumentOutOfRangeException.
        var dateTill = dateFrom + TimeSpan.FromHours(timeFrom);

        return new CalendarEntry
        {
            Id = id,
            Matter_Id = Context.TryParseString("MATTER_ID", true),
            Client_Id = Context.TryParseString("CLIENT_ID", true),
            CalendarEntryCategory_ReferenceCode = Context.TryParseString("CALENDAR_CATEGORY", true),
            Date_From = dateFrom,
            Date_Till = dateTill,
            DateCompleted = Context.TryParseDateTime("DATE_COMPLETED").OldIsNull(),
            Subject = Context.TryParseString("SUBJECT", true),
            Description = Context.TryParseString("DESCRIPTION", true),
            Importance = Context.TryParseLong("IMPORTANCE"),
            Location = Context.TryParseString("LOCATION", true),
            Related_User_01 = Context.TryParseString("RELATED_USER_01", true),
            Related_User_02 = Context.TryParseString("RELATED_USER_02", true),
            Related_User_03 = Context.TryParseString("RELATED_USER_03", true),
            Related_User_04 = Context.TryParseString("RELATED_USER_04", true),
            Related_User_05 = Context.TryParseString("RELATED_USER_05", true),
            Related_User_06 = Context.TryParseString("RELATED_USER_06", true),
            Related_User_07 = Context.TryParseString("RELATED_USER_07", true),
            Related_User_08 = Context.TryParseString("RELATED_USER_08", true),
            Related_User_09 = Context.TryParseString("RELATED_USER_09", true),
            Related_User_10 = Context.TryParseString("RELATED_USER_10", true),
            Related_User_11 = Context.TryParseString("RELATED_USER_11", true),
            Related_User_12 = Context.TryParseString("RELATED_USER_12", true),
            Related_User_13 = Context.TryParseString("RELATED_USER_13", true),
            Created_At = Context.TryParseDateTime("CREATE_DATETIME").OldIsNull()
        };
    }

    /// <summary>
    /// Hands the connection details, Parser and the query to LegacyParser.ListAsync and returns
    /// that sequence as it is. Token is passed on so the caller can cancel.
    /// </summary>
    public static IAsyncEnumerable<CalendarEntry> ListAsync(string ConnectionString, Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The * pulls in all columns. Parser reads only the names it asks for and ignores any
        // other columns.
        var query = """
SELECT WV_CALENDARENT.* FROM WV_CALENDARENT
""";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }

    /// <summary>
    /// Produces the standard record layout, e.g. CalendarEntry { &lt;base members&gt;, Date_From =
    /// ..., ..., Related_User_13 = ... }.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.Append(nameof(CalendarEntry));
        builder.Append(" {");

        // This PrintMembers always returns true, so a space is always written before the closing
        // brace.
        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma is added only when the base reports that it wrote members, which keeps a leading
        // ", " out when the base has nothing to print.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($"{nameof(Date_From)} = ");
        // StringBuilder.Append writes nothing for null, so null members show as an empty value,
        // e.g. "Date_From = , Date_Till = ".
        builder.Append(Date_From);
        builder.Append($", {nameof(Date_Till)} = ");
        builder.Append(Date_Till);
        builder.Append($", {nameof(Matter_Id)} = ");
        builder.Append(Matter_Id);
        builder.Append($", {nameof(Client_Id)} = ");
        builder.Append(Client_Id);
        builder.Append($", {nameof(CalendarEntryCategory_ReferenceCode)} = ");
        builder.Append(CalendarEntryCategory_ReferenceCode);
        builder.Append($", {nameof(Subject)} = ");
        builder.Append(Subject);
        builder.Append($", {nameof(Description)} = ");
        builder.Append(Description);
        builder.Append($", {nameof(Importance)} = ");
        builder.Append(Importance);
        builder.Append($", {nameof(DateCompleted)} = ");
        builder.Append(DateCompleted);
        builder.Append($", {nameof(Created_At)} = ");
        builder.Append(Created_At);
        builder.Append($", {nameof(Location)} = ");
        builder.Append(Location);
        builder.Append($", {nameof(Related_User_01)} = ");
        builder.Append(Related_User_01);
        builder.Append($", {nameof(Related_User_02)} = ");
        builder.Append(Related_User_02);
        builder.Append($", {nameof(Related_User_03)} = ");
        builder.Append(Related_User_03);
        builder.Append($", {nameof(Related_User_04)} = ");
        builder.Append(Related_User_04);
        builder.Append($", {nameof(Related_User_05)} = ");
        builder.Append(Related_User_05);
        builder.Append($", {nameof(Related_User_06)} = ");
        builder.Append(Related_User_06);
        builder.Append($", {nameof(Related_User_07)} = ");
        builder.Append(Related_User_07);
        builder.Append($", {nameof(Related_User_08)} = ");
        builder.Append(Related_User_08);
        builder.Append($", {nameof(Related_User_09)} = ");
        builder.Append(Related_User_09);
        builder.Append($", {nameof(Related_User_10)} = ");
        builder.Append(Related_User_10);
        builder.Append($", {nameof(Related_User_11)} = ");
        builder.Append(Related_User_11);
        builder.Append($", {nameof(Related_User_12)} = ");
        builder.Append(Related_User_12);
        builder.Append($", {nameof(Related_User_13)} = ");
        builder.Append(Related_User_13);

        // Returning true tells ToString, and any derived PrintMembers, that members were written,
        // so they add their separators.
        return true;
    }
}
