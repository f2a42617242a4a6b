/*
 * Streams every row of the legacy TIME_ACTIVITY table as immutable TimeActivity records. ListAsync
 * builds the SQL and passes it with the private Parser to LegacyParser.ListAsync, which calls
 * Parser once per row. Parser's seventeen column reads match the seventeen selected columns.
 * ToString and PrintMembers replace the generated record text, so the base members come first and
 * this type's fields follow in declaration order.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record TimeActivity : LegacyBase
{
    public required bool IsActive { get; init; }

    public required long? Matter_Id { get; init; }

    public required long? Contact_Id { get; init; }

    public required long? User_Id { get; init; }

    public required DateTime? InvoiceDate { get; init; }

    public required DateTime? Date_From { get; init; }

    public required DateTime? Date_Till { get; init; }

    public required TimeSpan? Duration { get; init; }

    public required decimal? Hourly_Rate { get; init; }

    public required decimal? Total { get; init; }

    public required string? Invoice_Id { get; init; }

    public required string? Description { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data
            .Add(Description);

    /// <summary>
    /// The three link ids and both money fields go through DefaultIsNull, each given a zero of its
    /// own type: 0 for long, and 0m or 0M (the same value) for decimal. Dates go through OldIsNull.
    /// Duration is the only field read with no post-step at all, and Id, Created_ById and
    /// Updated_ById are taken as parsed.
    /// </summary>
    private static TimeActivity Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong("XKEY_NO"),
        IsActive = Context.TryParseBool("ACTIVE_STATUS"),
        Description = Context.TryParseString("DESCRIPTION", true),
        Invoice_Id = Context.TryParseString("CHARGE_RATE", true),
        Matter_Id = Context.TryParseLong("XNO_MATTER").DefaultIsNull(0),
        Contact_Id = Context.TryParseLong("XNO_CONTACT").DefaultIsNull(0),
        User_Id = Context.TryParseLong("XNO_USER").DefaultIsNull(0),
        InvoiceDate = Context.TryParseDateTime("DATE_INVOICE").OldIsNull(),
        Date_From = Context.TryParseDateTime("DATE_FROM").OldIsNull(),
        Date_Till = Context.TryParseDateTime("DATE_TILL").OldIsNull(),
        Hourly_Rate = Context.TryParseDecimal("HOURLY_RATE").DefaultIsNull(0m),
        Total = Context.TryParseDecimal("TOTAL").DefaultIsNull(0M),
        Duration = Context.TryParseTimeSpan("DURATION"),
        Created_ById = Context.TryParseLong("XCREATOR_XKEY_NO"),
        Created_At = Context.TryParseDateTime("XDATE_CREATION").OldIsNull(),
        Updated_ById = Context.TryParseLong("XALTERER_XKEY_NO"),
        Updated_At = Context.TryParseDateTime("XDATE_ALTERATION").OldIsNull(),
    };

    public static IAsyncEnumerable<TimeActivity> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The query has no WHERE clause, so rows of every ACTIVE_STATUS are returned, and that
        // status reaches the record as IsActive.
        string SelectStatement = """
            SELECT
                XKEY_NO,
                ACTIVE_STATUS,
                XNO_MATTER,
                XNO_CONTACT,
                XNO_USER,
                DATE_INVOICE,
                DATE_FROM,
                DATE_TILL,
                DURATION,
                HOURLY_RATE,
                TOTAL,
                DESCRIPTION,
                CHARGE_RATE,
                XCREATOR_XKEY_NO,
                XDATE_CREATION,
                XALTERER_XKEY_NO,
                XDATE_ALTERATION
            FROM dbo.TIME_ACTIVITY
            """;

        // Token is handed on unchanged, so any cancellation check happens inside
        // LegacyParser.ListAsync.
        return LegacyParser.ListAsync<TimeActivity>(
            ConnectionString, ConnectionType,
            Parser, SelectStatement, Token);
    }

    public override string ToString()
    {
        var StringBuilder = new StringBuilder();
        StringBuilder.Append(nameof(TimeActivity));
        StringBuilder.Append(" { ");

        // PrintMembers below always returns true, so the output ends with a space before the
        // brace, for example "TimeActivity { ..., Description = Call }".
        if (PrintMembers(StringBuilder))
            StringBuilder.Append(' ');

        StringBuilder.Append('}');
        return StringBuilder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(IsActive));
        builder.Append(" = ");
        builder.Append(IsActive.ToString());
        builder.Append(", ");
        builder.Append(nameof(Matter_Id));
        builder.Append(" = ");
        builder.Append(Matter_Id.ToString());
        builder.Append(", ");
        builder.Append(nameof(Contact_Id));
        builder.Append(" = ");
        builder.Append(Contact_Id.ToString());
        builder.Append(", ");
        builder.Append(nameof(User_Id));
        builder.Append(" = ");
        builder.Append(User_Id.ToString());
        builder.Append(", ");
        builder.Append(nameof(InvoiceDate));
        builder.Append(" = ");
        builder.Append(InvoiceDate.ToString());
        builder.Append(", ");
        builder.Append(nameof(Date_From));
        builder.Append(" = ");
        builder.Append(Date_From.ToString());
        builder.Append(", ");
        builder.Append(nameof(Date_Till));
        builder.Append(" = ");
        builder.Append(Date_Till.ToString());
        builder.Append(", ");
        builder.Append(nameof(Duration));
        builder.Append(" = ");
        // A TimeSpan prints in its standard constant format, so ninety minutes shows as 01:30:00,
        // and a null value shows as empty text.
        builder.Append(Duration.ToString());
        builder.Append(", ");
        builder.Append(nameof(Hourly_Rate));
        builder.Append(" = ");
        // Decimal text follows the current culture and keeps the stored scale, so 150.00 prints as
        // "150.00", or as "150,00" under a culture that uses a comma as its decimal separator.
        builder.Append(Hourly_Rate.ToString());
        builder.Append(", ");
        builder.Append(nameof(Total));
        builder.Append(" = ");
        builder.Append(Total.ToString());
        builder.Append(", ");
        builder.Append(nameof(Invoice_Id));
        builder.Append(" = ");
        // Both strings are appended directly, so a null value adds nothing after " = ".
        builder.Append(Invoice_Id);
        builder.Append(", ");
        builder.Append(nameof(Description));
        builder.Append(" = ");
        builder.Append(Description);

        return true;
    }
}
