/*
 * Reads activity entry rows from a legacy database into immutable ActivityEntry records. ListAsync
 * hands LegacyParser the connection string, the connection type, this type's Parser and the
 * activity-entry extract's SQL text. Parser then builds one record per row from the
 * ActivityEntries columns of the DataReaderParserContext.
 */
namespace UniversalMigrator.Extract.ZalroRio.Legacy;

[ParserLayout]
internal record ActivityEntry : LegacyRecord<Int64>, IEquatable<ActivityEntry>
{
    /// <summary>
    /// Record equality checks EqualityContract, so returning this exact type keeps an entry from
    /// equaling a record of another LegacyRecord type.
    /// </summary>
    protected override Type EqualityContract => typeof(ActivityEntry);

    public required DateTime? Date { get; init; }
    public required Int64? UserId { get; init; }
    public required Int64? MatterId { get; init; }
    public required Int64? TemplateId { get; init; }
    public required String? Description { get; init; }
    public required TimeSpan? Duration { get; init; }
    public required Decimal Units { get; init; }
    public required Int64? Unit_Id { get; init; }
    public required Decimal? Amount { get; init; }
    public required Boolean Non_Billable { get; init; }
    public required Decimal? Rate { get; init; }
    public required Boolean IsInvoiced { get; init; }

    /// <summary>
    /// Adds no fields of its own to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

    private static ActivityEntry Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong(Context.ActivityEntries.Id),
            Date = ParsingExtensions.OldIsNull(Context.TryParseDateTime(Context.ActivityEntries.Date, Context.ActivityEntries.Date_W4A), default(DateTime?)),
            UserId = Context.TryParseLong(Context.ActivityEntries.User_ID),
            MatterId = Context.TryParseLong(Context.ActivityEntries.Matter_ID),
            TemplateId = Context.TryParseLong(Context.ActivityEntries.Activity_ID),
            Description = Context.TryParseString(Context.ActivityEntries.Description, Trim: true),
            Duration = Context.TryParseTimeSpan(Context.ActivityEntries.Duration, TimeSpanFormat.D_HH_MM_SS_FFFFFFF),
            Units = Context.TryParseDecimal(Context.ActivityEntries.Duration),
            Unit_Id = ParsingExtensions.DefaultIsNull(Context.TryParseLong(Context.ActivityEntries.Unit_ID), 0L),
            Amount = Context.TryParseDecimal(Context.ActivityEntries.Amount),
            Non_Billable = Context.TryParseBool(Context.ActivityEntries.Non_Billable),
            Rate = ParsingExtensions.DefaultIsNull(Context.TryParseDecimal(Context.ActivityEntries.Rate), 0M),
            IsInvoiced = Context.TryParseBool(Context.ActivityEntries.Is_Invoiced),
        };

    public static IAsyncEnumerable<ActivityEntry> ListAsync(
        String ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
        => LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            DLEngineExtract.ExtractDLEngineActivityEntries.Process_GetDataSqlCommandText,
            Token
        );
}
