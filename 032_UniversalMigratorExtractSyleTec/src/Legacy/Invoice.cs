/*
 * Maps rows of the legacy ca_invoice table into Invoice records. ListAsync pairs a fixed SELECT
 * with the Parser method and hands both to LegacyParser.ListAsync, which does the row-by-row
 * mapping. The SELECT renames every source column to an alias, and Parser looks those aliases up
 * by name, so the two must be kept in step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record Invoice : Entity<long>
{
    public required long ActivityTypeId { get; init; }
    public required DateOnly? Date_Entered { get; init; }
    public required DateOnly? Date_Issued { get; init; }
    public required bool IsAdjusted { get; init; }
    public required long StatusId { get; init; }
    public required long EntityId { get; init; }
    public required string ReferenceCode { get; init; }
    public required decimal? Amount { get; init; }
    public required string Description { get; init; }

    /// <summary>
    /// Builds one Invoice from the current row. Most lookups use nameof, so renaming a property
    /// also changes the column it reads, and the matching SQL alias must be renamed with it.
    /// EntityId is the exception: it reads the "Invoice_Entity_Id" alias by literal name. The new
    /// modifier hides the inherited member named Parser, so ListAsync passes this one.
    /// </summary>
    protected static new Invoice Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(nameof(Id)),
        ActivityTypeId = Context.TryParseLong(nameof(ActivityTypeId)),
        Date_Entered = Context.TryParseDateOnly(nameof(Date_Entered)).OldIsNull(default(DateOnly?)),
        Date_Issued = Context.TryParseDateOnly(nameof(Date_Issued)).OldIsNull(default(DateOnly?)),
        IsAdjusted = Context.TryParseBool(nameof(IsAdjusted)),
        StatusId = Context.TryParseLong(nameof(StatusId)),
        EntityId = Context.TryParseLong("Invoice_Entity_Id"),
        ReferenceCode = Context.TryParseString(nameof(ReferenceCode), true)!,
        Amount = Context.TryParseDecimal(nameof(Amount)),
        Description = Context.TryParseString(nameof(Description), true)!,
        Created_At = Context.Created_At(nameof(Created_At)),
        Updated_At = Context.Updated_At(nameof(Updated_At)),
        Created_By = Context.Created_By("CreatedById"),
        Updated_By = Context.Updated_By("UpdatedById")
    };

    public static IAsyncEnumerable<Invoice> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // The aliases are the names Parser reads. For example, entry_Invoice_DocumentNumber
        // arrives as ReferenceCode and entry_Invoice_Notes as Description.
        const string SQL = """
                           SELECT
                               "entry_Invoice_ID" AS "Id",
                               "entry_Invoice_Activity_Type" AS "ActivityTypeId",
                               "entry_Invoice_Adjusted" AS "IsAdjusted",
                               "entry_Invoice_Amount" AS "Amount",
                               "entry_Invoice_Date_Entered" AS "Date_Entered",
                               "entry_Invoice_Date_Issued" AS "Date_Issued",
                               "entry_Invoice_DocumentNumber" AS "ReferenceCode",
                               "entry_Invoice_Entity_ID" AS "Invoice_Entity_Id",
                               "entry_Invoice_Notes" AS "Description",
                               "entry_Invoice_Status" AS "StatusId",
                               "createdAt" AS "Created_At",
                               "updatedAt" AS "Updated_At",
                               "createdById" AS "CreatedById",
                               "updatedById" AS "UpdatedById"
                           FROM
                               "ca_invoice"
                           """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
