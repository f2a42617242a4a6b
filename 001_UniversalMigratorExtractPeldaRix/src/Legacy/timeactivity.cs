/*
 * Describes one time-entry row read from the legacy database and how such rows are listed.
 * ListAsync passes a query text and the private static Parser to LegacyParser.ListAsync, which
 * returns an asynchronous stream of records. Parser fills each record, including the inherited Id
 * and audit fields, from a DataReaderParserContext. The debugger display adds Status and
 * Detail_Notes after whatever the base record shows.
 */
namespace UniversalMigrator.Extract.PeldaRix.Legacy;

record TimeActivity : AuditRecord<long>
{
    public required ActivityStatus Status { get; init; }

    public required long MatterId { get; init; }

    /// <summary>
    /// Required but nullable: the initializer must assign it, yet the parser may assign null.
    /// </summary>
    public required DateTime? Timeslip_Date_Local { get; init; }

    public required long? Atty_User_Sk { get; init; }

    public required long? Timekeeper_User_Sk { get; init; }

    public required double? Hours { get; init; }

    public required decimal? Rate { get; init; }

    public required decimal? Amount { get; init; }

    public required long? Time_Code_Sk { get; init; }

    public required long? Task_Code_Sk { get; init; }

    public required long? Activity_Code_Sk { get; init; }

    public required bool Billable { get; init; }

    public required string? Detail_Notes { get; init; }

    public required string? General_Notes { get; init; }

    public required long? Recorder_User_Sk { get; init; }

    public required long? Billing_Entity_Sk { get; init; }

    /// <summary>
    /// Extends the base display chain instead of replacing it, so the base parts come first, then
    /// Status, then Detail_Notes as data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Status.Add(Status).Data.Add(Detail_Notes);
    }

    /// <summary>
    /// Each required member is assigned here, so a new required property on this record needs a
    /// matching line here or this initializer will not compile.
    /// </summary>
    static TimeActivity Parser(DataReaderParserContext Context)
        => new ()
        {
            Id = Context.TryParseLong(t.dmyki),
            Status = ActivityStatuses.Parse(Context.TryParseString(t.dmzfy, true)),
            MatterId = Context.TryParseLong(t.dlefr),
            Timeslip_Date_Local = Context.TryParseDateTime(t.dmzkb).OldIsNull(),
            Atty_User_Sk = Context.TryParseLong(t.dmzkc).ZeroIsNull(),
            Timekeeper_User_Sk = Context.TryParseLong(t.dmzkd).ZeroIsNull(),
            Hours = Context.TryParseDouble(t.dmzke).ZeroIsNull(),
            Rate = Context.TryParseDecimal(t.dmzkf).ZeroIsNull(),
            Amount = Context.TryParseDecimal(t.dmwub).ZeroIsNull(),
            Time_Code_Sk = Context.TryParseLong(t.dmzjp).ZeroIsNull(),
            Task_Code_Sk = Context.TryParseLong(t.dmzjq).ZeroIsNull(),
            Activity_Code_Sk = Context.TryParseLong(t.dmzjr).ZeroIsNull(),
            Billable = Context.TryParseBoolYN(t.dmzjs),
            Detail_Notes = Context.TryParseString(t.dmzjt, true),
            General_Notes = Context.TryParseString(t.dmzju, true),
            Recorder_User_Sk = Context.TryParseLong(t.dmzjv).ZeroIsNull(),
            Billing_Entity_Sk = Context.TryParseLong(t.dmzjw).ZeroIsNull(),
            Created_By_UserId = Context.Created_By(t.dmwqh),
            Updated_By_UserId = Context.Updated_By(t.dmwqi),
            Created_At_Local = Context.Created_At(t.dmwqj),
            Updated_At_Local = Context.Updated_At(t.dmwqk)
        };

    public static IAsyncEnumerable<TimeActivity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string Sql = t.dmzjx;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }
}
