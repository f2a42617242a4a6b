namespace UniversalMigrator.Extract.ObleLin.Legacy;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;
using static UniversalMigrator.Storage.Legacy.LegacyParser;
using static TD.Generic.Framework.Ap;
using static Q;

/// <param name="Id">
/// SQL Type: BIGINT<br/>
/// Nullable: False<br/>
/// </param>
/// <param name="InvoiceStatus">
/// SQL Type: VARCHAR(2)<br/>
/// Nullable: False<br/>
/// Allowed Enum Values: AP, IV, AI, DF, IF, GA, IA, JR, PJ, PO, RE, RF, RQ, SI, PY, RT, TF, MR, UH, HH, DD, BC, BD, CN, LE, DE<br/>
/// </param>
/// <param name="Description">
/// SQL Type: VARCHAR(30)<br/>
/// Nullable: False<br/>
/// </param>
/// <param name="KeyFieldId">
/// SQL Type: BIGINT<br/>
/// Nullable: False<br/>
/// </param>
/// <param name="InvoiceNumber">
/// SQL Type: BIGINT<br/>
/// Nullable: False<br/>
/// </param>
/// <param name="DisplayOrder">
/// SQL Type: BIGINT<br/>
/// Nullable: False<br/>
/// </param>
/// <param name="Date_Issued">
/// SQL Type: DATETIME<br/>
/// Nullable: True<br/>
/// </param>
/// <param name="Date_Due">
/// SQL Type: DATETIME<br/>
/// Nullable: True<br/>
/// </param>
/// <param name="Date_Reversed">
/// SQL Type: DATETIME<br/>
/// Nullable: True<br/>
/// </param>
/// <param name="Total_Outstanding">
/// SQL Type: MONEY<br/>
/// Nullable: False<br/>
/// </param>
/// <param name="Total_Override">
/// SQL Type: MONEY<br/>
/// Nullable: False<br/>
/// </param>
/// <param name="IsReversed">
/// SQL Type: BIT<br/>
/// Nullable: False<br/>
/// </param>
/// <param name="Created_At">
/// SQL Type: DATETIME<br/>
/// Nullable: False<br/>
/// </param>
/// <param name="Created_By_Login">
/// SQL Type: VARCHAR(20)<br/>
/// Nullable: False<br/>
/// </param>
/// <param name="Updated_At">
/// SQL Type: TIMESTAMP<br/>
/// Nullable: False<br/>
/// </param>
/// <param name="Updated_By_Login">
/// SQL Type: VARCHAR(20)<br/>
/// Nullable: False<br/>
/// </param>
internal record Invoice : AuditRecord<long>
{
    public required InvoiceStatus InvoiceStatus { get; init; }
    public required string Description { get; init; }
    public required long KeyFieldId { get; init; }
    public required long InvoiceNumber { get; init; }
    public required long DisplayOrder { get; init; }
    public required DateTime? Date_Issued { get; init; }
    public required DateTime? Date_Due { get; init; }
    public required DateTime? Date_Reversed { get; init; }
    public required Decimal Total_Outstanding { get; init; }
    public required Decimal Total_Override { get; init; }
    public required Boolean IsReversed { get; init; }

    /// <summary>
    /// Adds the description to the base debugger display so an invoice can be told apart in the
    /// debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);

    /// <summary>
    /// Builds one record from the current reader row. Columns are looked up by the same name
    /// constants the query selects, so a column renamed in one place must be renamed in the other.
    /// </summary>
    private static Invoice Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(Invoice_Id),
        InvoiceStatus = InvoiceStatuses.Parse(Context.TryParseString(Invoice_InvoiceStatus, true)),
        KeyFieldId = Context.KeyFieldId(Invoice_KeyFieldId),
        InvoiceNumber = Context.TryParseLong(Invoice_InvoiceNumber),
        DisplayOrder = Context.TryParseLong(Invoice_DisplayOrder),
        Date_Issued = Context.TryParseDateTime(Invoice_Date_Issued).OldIsNull(),
        Date_Due = Context.TryParseDateTime(Invoice_Date_Due).OldIsNull(),
        Date_Reversed = Context.TryParseDateTime(Invoice_Date_Reversed).OldIsNull(),
        Description = Context.Description(Invoice_Description),
        Total_Outstanding = Context.TryParseDecimal(Invoice_Total_Outstanding),
        Total_Override = Context.TryParseDecimal(Invoice_Total_Override),
        IsReversed = Context.TryParseBool(Invoice_IsReversed),
        Created_At = Context.Created_At(Invoice_Created_At),
        Created_By_Login = Context.Created_By(Invoice_Created_By_Login),
        Updated_At = Context.Updated_At(Invoice_Updated_At),
        Updated_By_Login = Context.Created_By(Invoice_Updated_By_Login)
    };

    public static IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query text is built from the shared column-name constants, and each constant must
        // appear in the SELECT list for the parser to find its column.
        var SqlStatement = $"""
            SELECT Invoice.Id,
                   Invoice.{Invoice_InvoiceStatus},
                   Invoice.{Invoice_KeyFieldId},
                   Invoice.{Invoice_InvoiceNumber},
                   Invoice.{Invoice_DisplayOrder},
                   Invoice.{Invoice_Date_Issued},
                   Invoice.{Invoice_Date_Due},
                   Invoice.{Invoice_Date_Reversed},
                   Invoice.{Invoice_Description},
                   Invoice.{Invoice_Total_Outstanding},
                   Invoice.{Invoice_Total_Override},
                   Invoice.{Invoice_IsReversed},
                   Invoice.{Invoice_Created_At},
                   Invoice.{Invoice_Created_By_Login},
                   Invoice.{Invoice_Updated_At},
                   Invoice.{Invoice_Updated_By_Login}
              FROM Invoice
             ORDER BY Invoice.{Invoice_Id}
            """;
        // Rows are streamed as an async sequence, so the query runs as the caller enumerates, and
        // Token can stop it partway.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlStatement, Token);
    }
}
