using static UniversalMigrator.Storage.Legacy.ParsingExtensions;
using static System.Data.IDataReaderParserContextExtensions;

namespace UniversalMigrator.Extract.Omega.Legacy;

/// <summary>
/// One expense entry row: its status, matter, template, date, units and total, and the task and
/// activity codes that tag it.
/// </summary>
internal record ExpenseActivity : LegacyRecord<long>
{
    public required ActivityStatus ActivityEntryStatus { get; init; }
    public required string ExpenseActivityTemplateId { get; init; }
    public required long FixedMatterId { get; init; }
    public required decimal Units { get; init; }
    public required decimal Total_Override { get; init; }
    public required DateOnly? Date { get; init; }
    public required string? Subject { get; init; }
    public required string? ActivityCode { get; init; }
    public required string? TaskCode { get; init; }
    public required bool IsWrittenOff { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(this.Subject);

    /// <summary>
    /// Maps one reader row by column name; the status arrives as a number and is turned into an
    /// ActivityStatus by ActivityStatuses.Parse, as for time entries.
    /// </summary>
    private static ExpenseActivity Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong(IE.ID),
            Subject = Context.TryParseString(IE.SUBJECT, true),
            ActivityEntryStatus = ActivityStatuses.Parse(Context.TryParseLong(IE.ACTIVITY_ENTRY_STATUS)),
            ExpenseActivityTemplateId = $"{Context.TryParseLong(IE.EXPENSE_ACTIVITY_TEMPLATE_ID)}",
            FixedMatterId = Context.TryParseLong(IE.FIXED_MATTER_ID),
            Date = Context.TryParseDateOnly(IE.DATE).OldIsNull(),
            Units = Context.TryParseDecimal(IE.UNITS),
            Total_Override = Context.TryParseDecimal(IE.TOTAL_OVERRIDE),
            ActivityCode = Context.TryParseString(IE.ACTIVITY_CODE, true),
            TaskCode = Context.TryParseString(IE.TASK_CODE, true),
            IsWrittenOff = Context.TryParseBool(IE.IS_WRITTEN_OFF),
        };

    public static IAsyncEnumerable<ExpenseActivity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Queries.EXPENSE_ACTIVITIES, Token);
}
