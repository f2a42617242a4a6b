/*
 * Turns rows of a legacy Actions table into History records, one per matter action with its file,
 * email and timing details. ListAsync pairs a query over the schema's Actions table with the
 * private Parser and passes both to LegacyParser.ListAsync. Parser joins separate date and time
 * columns into one timestamp. It also splits CorrLocation at dashes into an application and an
 * extension while keeping the raw value.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Proclaim.Legacy;

internal record History : LegacyRecord
{
    public required string MatterId { get; init; }
    public required string ActionTypeId { get; init; }
    public required string ParticipantRoleId { get; init; }
    public required string Description { get; init; }
    public required string File_Extension { get; init; }
    public required string File_Code { get; init; }
    public required string Application { get; init; }
    /// <summary>
    /// The email dates are nullable, unlike Created_At; they pass through OldIsNull rather than
    /// coming straight from TryParseDateTime.
    /// </summary>
    public required DateTime? Email_Date_Sent { get; init; }
    public required DateTime? Email_Date_Received { get; init; }
    public required string Email_Subject { get; init; }
    public required string Email_From { get; init; }
    public required string Email_To { get; init; }
    public required string Email_CC { get; init; }
    public required string Email_BCC { get; init; }
    public required DateTime Created_At { get; init; }
    public required string Typist { get; init; }

    /// <summary>
    /// Shows the description as display data and the raw file code as a postfix after the base
    /// display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description)
            .Postfix.Add(File_Code);

    private static History Parser(DataReaderParserContext Context)
    {
        // Created_At is Date plus Time taken as a duration; if Date carries no time part, a Time
        // of 14:30:00 gives that day at 14:30.
        DateTime tmpCreatedAtDate = Context.TryParseDateTime("Date");
        TimeSpan tmpCreatedAtTime = Context.TryParseTimeSpan("Time", TimeSpanFormat.HoursMinutesSeconds);
        DateTime tmpCreatedAt = tmpCreatedAtDate + tmpCreatedAtTime;

        // Because empty pieces are dropped, positions can shift: A-B gives Application A and
        // Extension B, but -B makes B the Application and leaves no segment for Extension. Pieces
        // after the second are ignored.
        var tmpFileCode = Context.TryParseString("CorrLocation", coalesce: true)
            .SplitDash(StringSplitOptions.RemoveEmptyEntries);

        string tmpFileApplication = tmpFileCode.Skip(0).Take(1).Coalesce();
        string tmpFileExtension = tmpFileCode.Skip(1).Take(1).Coalesce();

        return new History
        {
            MatterId = Context.TryParseString("MatterID", coalesce: true),
            ActionTypeId = Context.TryParseString("ActionTypeID", coalesce: true),
            Description = Context.TryParseString("Description", coalesce: true),
            File_Code = Context.TryParseString("CorrLocation", coalesce: true),
            File_Extension = tmpFileExtension,
            Application = tmpFileApplication,
            Created_At = tmpCreatedAt,
            ParticipantRoleId = Context.TryParseString("ParticipantRoleID", coalesce: true),
            Typist = Context.TryParseString("Typist", coalesce: true),
            Email_Date_Sent = Context.TryParseDateTime("SentDate").OldIsNull(),
            Email_Date_Received = Context.TryParseDateTime("RecvdDate").OldIsNull(),
            Email_Subject = Context.TryParseString("Subject", coalesce: true),
            Email_From = Context.TryParseString("FromDetails", coalesce: true),
            Email_To = Context.TryParseString("ToDetails", coalesce: true),
            Email_CC = Context.TryParseString("CCDetails", coalesce: true),
            Email_BCC = Context.TryParseString("BCCDetails", coalesce: true),
        };
    }

    /// <summary>
    /// Returns the sequence from LegacyParser.ListAsync directly. Schema goes into the SQL text
    /// verbatim, and all columns of Actions are selected for Parser to read by name.
    /// </summary>
    public static IAsyncEnumerable<History> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        string Schema,
        CancellationToken Token = default)
    {
        string tmpQuery = $"""
                        SELECT * FROM {Schema}.Actions;
                        """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, tmpQuery, Token);
    }
}
