/*
 * Represents one row of the Storage.InvoiceAllocation table as an immutable audited record that
 * ties a ledger entry to an invoice, with an allocation kind, an item kind, an amount and a tax.
 * ListAsync hands a fixed SELECT and the private Parser to LegacyParser.ListAsync, which returns
 * the rows as an async stream, and Parser is where each reader row becomes an instance. Both
 * numeric kind codes are turned into enums by their Parse mappers. The audit fields come from the
 * same context helpers the other legacy records use.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

using global::System.Data;

using global::UniversalMigrator.Storage.Legacy;


internal partial record InvoiceAllocation : AuditRecord<long>
{
    public required long LedgerEntryId { get; init; }
    public required long InvoiceId { get; init; }
    public required InvoiceAllocationType Type { get; init; }
    public required InvoiceItemType ItemType { get; init; }
    public required decimal Amount { get; init; }
    public required decimal Tax { get; init; }

    /// <summary>
    /// Starts from the base record's debugger text and appends only the allocation type, so amounts
    /// and tax never appear in the debugger view.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
                   .Type.Add(this.Type);
    }

    /// <summary>
    /// Maps one reader row to a record. The item kind uses the same InvoiceItemTypes mapping as
    /// InvoiceItem, so a stored 1 becomes Disbursement and a null or unlisted code becomes Unknown.
    /// </summary>
    private static global::UniversalMigrator.Extract.PracticeEvolve.Legacy.InvoiceAllocation Parser(global::System.Data.DataReaderParserContext Context)
    {
        return new global::UniversalMigrator.Extract.PracticeEvolve.Legacy.InvoiceAllocation
        {
            Id = Context.TryParseLong(InvoiceAllocation.Columns.Id),
            LedgerEntryId = Context.TryParseLong(InvoiceAllocation.Columns.LedgerEntryId),
            InvoiceId = Context.TryParseLong(InvoiceAllocation.Columns.InvoiceId),
            Type = InvoiceAllocationTypes.Parse(Context.TryParseLong(InvoiceAllocation.Columns.Type)),
            ItemType = InvoiceItemTypes.Parse(Context.TryParseLong(InvoiceAllocation.Columns.ItemType)),
            Amount = Context.TryParseDecimal(InvoiceAllocation.Columns.Amount),
            Tax = Context.TryParseDecimal(InvoiceAllocation.Columns.Tax),
            UniqueId = Context.UniqueId(AuditRecord.Columns.UniqueId),
            Created_At = Context.CreatedOn(),
            Updated_At = Context.LastUpdatedOn(),
            Created_By_UserName = Context.CreatedBy(),
            Updated_By_UserName = Context.LastUpdatedBy()
        };
    }

    /// <inheritdoc/>
    public static global::System.Collections.Generic.IAsyncEnumerable<global::UniversalMigrator.Extract.PracticeEvolve.Legacy.InvoiceAllocation> ListAsync(string ConnectionString,
                                                                                                                                                          global::UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
                                                                                                                                                          global::System.Threading.CancellationToken Token = default)
    {
        // There is no WHERE or ORDER BY clause, so every allocation row is streamed in whatever
        // order the database returns. This column list must cover every column that Parser reads
        // through Columns.
        const string SQL = @"SELECT
                                InvoiceAllocationId,
                                LedgerEntryId,
                                InvoiceId,
                                InvoiceLedgerItemLinkType,
                                ItemType,
                                Amount,
                                Tax,
                                UniqueID,
                                CreatedOn,
                                LastUpdatedOn,
                                CreatedBy,
                                LastUpdatedBy
                             FROM Storage.InvoiceAllocation";
        // Parser and SQL are passed as a pair, so adding a property means adding its column here
        // and reading it in Parser.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
