/*
 * Maps rows of dbo.tbl_TimeAndBillingInvoice into Invoice records. ListAsync passes an unfiltered
 * query, the connection details and the private Parser to LegacyParser.ListAsync. Parser builds
 * one Invoice from named columns, converting the numeric status through InvoiceStatuses.Parse and
 * the dates, amounts and ids through the context's typed readers.
 */
using System.Collections.Immutable;
using System.Data.Common;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal record Invoice : AuditRecord<long>
{
  public required DateTime Issued_At { get; init; }

  public required DateTime? Due_At { get; init; }

  public required string ReferenceCode { get; init; }

  public required string Subject { get; init; }

  public required string Description { get; init; }

  public required long MatterId { get; init; }

  public required long? BillingContactEntityId { get; init; }

  public required InvoiceStatus Status { get; init; }

  public required DateTime? CancelDate { get; init; }

  public required decimal Amount_Total { get; init; }

  public required decimal Amount_Retained { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder)
    .Data.Add(this.Subject)
    .Status.Add(this.Status);

  /// <summary>
  /// Several properties read columns with other names: ReferenceCode from InvoiceNumber,
  /// Description from InvoiceText, Amount_Retained from GSTAmount and Amount_Total from
  /// InvoiceAmount. Renaming a property or column means updating this mapping.
  /// </summary>
  private static Invoice Parser(DataReaderParserContext Context)
    => new()
    {
        Id = Context.TryParseLong("InvoiceId"),
        Issued_At = Context.TryParseDateTime("InvoiceDate"),
        Due_At = Context.TryParseDateTime("DueDate").OldIsNull((DateTime?)null),
        ReferenceCode = Context.TryParseString("InvoiceNumber"),
        Subject = Context.TryParseString("Subject"),
        Description = Context.TryParseString("InvoiceText"),
        MatterId = Context.TryParseLong("MatterId"),
        BillingContactEntityId = Context.TryParseLong("BillingContactEntityId").DefaultIsNull(0),
        CancelDate = Context.TryParseDateTime("CancelDate").OldIsNull((DateTime?)null),
        Status = InvoiceStatuses.Parse(Context.TryParseLong("InvoiceStatusType")),
        Amount_Retained = Context.TryParseDecimal("GSTAmount"),
        Amount_Total = Context.TryParseDecimal("InvoiceAmount"),
        UniqueId = Context.UniqueId("idTimeAndBillingInvoice"),
        Created_At = Context.CreatedOn("CreationDateTime"),
        Updated_At = Context.LastUpdatedOn("LastModifiedDateTime"),
        Created_By_UserName = Context.CreatedBy("CreatedBy"),
        Updated_By_UserName = Context.LastUpdatedBy("LastModifiedBy"),
    };

  public static IAsyncEnumerable<Invoice> ListAsync(
    string ConnectionString,
    DatabaseConnectionType ConnectionType,
    CancellationToken Token = default)
  {
    // Every invoice row is returned; drafts and cancelled invoices are not filtered out here but
    // carry their parsed Status.
    var sql =
      """
      SELECT
        *
      FROM
        dbo.tbl_TimeAndBillingInvoice
      WHERE
        1 = 1
      """;

    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
  }
}
