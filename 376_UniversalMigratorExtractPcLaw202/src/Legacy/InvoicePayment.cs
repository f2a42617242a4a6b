/*
 * Reads invoice payment rows into immutable records, each linked to an invoice by InvoiceId.
 * ListAsync selects the columns that Parser reads and passes both to LegacyParser.ListAsync, which
 * builds one record per row. Unlike Invoice, the payment date is read as text and parsed here
 * against one fixed pattern.
 */
using System.Globalization;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy;
partial record InvoicePayment : LegacyRecord<long>
{
    public required RecordStatus Status {get;init;}
    public required long InvoiceId {get;init;}
    public required DateTime? Date {get;init;}
    public required decimal Amount {get;init;}

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Prefix.Add(Date)
        .Data.Add(Amount);

    private static InvoicePayment Parser(DataReaderParserContext Context)
    {
        var dateText = Context.TryParseString(InvoicePayment._Date, IgnoreEmpty: true);
        DateTime? date = default;
        // Only exact month/day/year text with 24-hour time parses, such as "03/07/2021 14:05:00".
        // Any other text, including null or a date with no time part, leaves Date null and does
        // not reject the row.
        if (DateTime.TryParseExact(dateText, "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsedDate))
        {
            date = parsedDate;
        }
        return new()
        {
            Id = Context.TryParseLong(InvoicePayment._id),
            Status = PcLawParser.TryParseRecordStatus(Context, InvoicePayment._Status),
            InvoiceId = Context.TryParseLong(InvoicePayment._Invoice_id),
            Amount = Context.TryParseDecimal(InvoicePayment._Amount),
            Date = date,
        };
    }
    public static IAsyncEnumerable<InvoicePayment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The selected columns must match those that Parser reads.
        var sql = $"SELECT `{InvoicePayment._id}`, `{InvoicePayment._Status}`, `{InvoicePayment._Invoice_id}`, `{InvoicePayment._Date}`, `{InvoicePayment._Amount}` FROM `{InvoicePayment.TableName}`;";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, InvoicePayment.Parser, sql, Token);
    }
}
