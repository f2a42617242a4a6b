/*
 * Reads invoice rows from the legacy database into immutable Invoice records. ListAsync builds a
 * SELECT naming the columns that Parser reads and passes both to LegacyParser.ListAsync, which
 * calls Parser for each row. Parser converts each column through the reader context, or through
 * PcLawParser for status and date. Total is computed on demand from fees and disbursements.
 */
namespace UniversalMigrator.Extract.PcLaw2021.Legacy;
partial record Invoice : LegacyRecord<long>
{
    public required RecordStatus Status {get;init;}
    public required long MatterId {get;init;}
    public required long Display_Number {get;init;}
    public required DateOnly? Date {get;init;}
    public required long Type {get;init;}
    public required decimal Fees {get;init;}
    public required decimal Disbursements {get;init;}

    /// <summary>
    /// Total is recomputed on each read, not stored; for example, Fees 150.00 and Disbursements
    /// 25.50 give 175.50.
    /// </summary>
    public decimal Total => Fees + Disbursements;

    /// <summary>
    /// Adds type, status and display number to the base display, then appends the total with a
    /// leading dollar sign, such as $175.50.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type)
        .Status.Add(Status)
        .Data.Add(Display_Number)
        .Postfix.Add($"${Total}")
        ;

    private static Invoice Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong(Invoice._id),
            Status = PcLawParser.TryParseRecordStatus(Context, Invoice._Status),
            MatterId = Context.TryParseLong(Invoice._Matter_id),
            Display_Number = Context.TryParseLong(Invoice._Display_Number),
            Date = PcLawParser.TryParsePcLawDate(Context, Invoice._Date),
            Type = Context.TryParseLong(Invoice._Type),
            Fees = Context.TryParseDecimal(Invoice._Fees),
            Disbursements = Context.TryParseDecimal(Invoice._Disbursements),
        };
    public static IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The column list must stay in step with the fields Parser reads. Identifiers are quoted
        // with backticks.
        var sql = $"SELECT `{Invoice._id}`, `{Invoice._Status}`, `{Invoice._Matter_id}`, `{Invoice._Display_Number}`, `{Invoice._Date}`, `{Invoice._Type}`, `{Invoice._Fees}`, `{Invoice._Disbursements}` FROM `{Invoice.TableName}`;";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Invoice.Parser, sql, Token);
    }
}
