/*
 * Reads invoice rows from the legacy database into immutable Invoice records. ListAsync hands the
 * Get.ListQuery text and the static Parser delegate to LegacyParser.ListAsync, which returns the
 * records as an async stream. Parser builds one record from a DataReaderParserContext by reading
 * each field through the IDataReaderParserContextExtensionsSafe helpers. GetDebuggerDisplayBuilder
 * adds the description to the base display.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

/// <summary>
/// Id comes from LegacyRecord&lt;long&gt;, while every property declared here is required, so the
/// object initializer in Parser must set each one or the code will not compile.
/// </summary>
record Invoice() : LegacyRecord<long>
{
    public required string ReferenceCode { get; init; }
    /// <summary>
    /// MatterId, InvoiceTypeId, UserRoleId and Created_By are nullable and pass through
    /// DefaultIsNull when parsed, whereas Id is assigned straight from TryParseLong.
    /// </summary>
    public required long? MatterId { get; init; }
    public required long? InvoiceTypeId { get; init; }
    public required long? UserRoleId { get; init; }

    public required long? Created_By { get; init; }
    public required string Description { get; init; }
    public required DateOnly Issued_At { get; init; }
    public required DateOnly Date_Due { get; init; }

    /// <summary>
    /// Base_1 to Base_4 and Amount_1 to Amount_4 are plain decimals, each filled from its own Get
    /// member with no nullable wrapper.
    /// </summary>
    public required decimal Base_1 { get; init; }
    public required decimal Base_2 { get; init; }
    public required decimal Base_3 { get; init; }
    public required decimal Base_4 { get; init; }

    public required decimal Amount_1 { get; init; }
    public required decimal Amount_2 { get; init; }
    public required decimal Amount_3 { get; init; }
    public required decimal Amount_4 { get; init; }

    public required decimal ExpenseAmount { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
    /// <summary>
    /// C# runs the initializer's calls in the order they are written, so Context is read in this
    /// order rather than in declaration order; Created_By, for example, is read last.
    /// </summary>
    static Invoice Parser(DataReaderParserContext Context) => new()
    {
        Id = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, Get.Id),
        MatterId = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, Get.MatterId).DefaultIsNull(),
        Description = IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.Description, Trim: true),
        Issued_At = IDataReaderParserContextExtensionsSafe.TryParseDateOnly(Context, Get.Issued_At),
        Date_Due = IDataReaderParserContextExtensionsSafe.TryParseDateOnly(Context, Get.Date_Due),
        ReferenceCode = IDataReaderParserContextExtensionsSafe.TryParseString(Context, Get.ReferenceCode, Trim: true),
        InvoiceTypeId = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, Get.InvoiceTypeId).DefaultIsNull(),
        UserRoleId = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, Get.UserRoleId).DefaultIsNull(),
        Base_1 = IDataReaderParserContextExtensionsSafe.TryParseDecimal(Context, Get.Base_1),
        Base_2 = IDataReaderParserContextExtensionsSafe.TryParseDecimal(Context, Get.Base_2),
        Base_3 = IDataReaderParserContextExtensionsSafe.TryParseDecimal(Context, Get.Base_3),
        Base_4 = IDataReaderParserContextExtensionsSafe.TryParseDecimal(Context, Get.Base_4),
        Amount_1 = IDataReaderParserContextExtensionsSafe.TryParseDecimal(Context, Get.Amount_1),
        Amount_2 = IDataReaderParserContextExtensionsSafe.TryParseDecimal(Context, Get.Amount_2),
        Amount_3 = IDataReaderParserContextExtensionsSafe.TryParseDecimal(Context, Get.Amount_3),
        Amount_4 = IDataReaderParserContextExtensionsSafe.TryParseDecimal(Context, Get.Amount_4),
        ExpenseAmount = IDataReaderParserContextExtensionsSafe.TryParseDecimal(Context, Get.ExpenseAmount),
        Created_By = IDataReaderParserContextExtensionsSafe.TryParseLong(Context, Get.Created_By).DefaultIsNull(),
    };
    /// <summary>
    /// Token is passed unchanged to LegacyParser.ListAsync, and its default is
    /// CancellationToken.None, which can never be cancelled.
    /// </summary>
    public static IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var QueryString = Get.ListQuery;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryString, Token);
    }
}
