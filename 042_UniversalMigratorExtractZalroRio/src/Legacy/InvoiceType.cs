/*
 * Loads invoice type rows into InvoiceType records the same way Invoice does: ListAsync passes
 * Get.InvoiceType_ListQuery and the static Parser to LegacyParser.ListAsync. Parser reads the id,
 * reference code and subject, then maps the Get.InvoiceTypes_2 text to an InvoiceTypeOption
 * through InvoiceTypes.Parse.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

record InvoiceType() : LegacyRecord<long>
{
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }
    /// <summary>
    /// Set to Unknown unless the column text is exactly "AR" or "AP", and null text also gives
    /// Unknown.
    /// </summary>
    public required InvoiceTypeOption AP_Or_Ar { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    static InvoiceType Parser(DataReaderParserContext Context) => new()
    {
        Id = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, Get.InvoiceType_Id),
        ReferenceCode = IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.InvoiceType_ReferenceCode, Trim: true),
        Subject = IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.Subject, Trim: true),
        AP_Or_Ar = InvoiceTypes.Parse(IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.InvoiceTypes_2, Trim: true)),
    };
    public static IAsyncEnumerable<InvoiceType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var QueryString = Get.InvoiceType_ListQuery;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryString, Token);
    }
}
